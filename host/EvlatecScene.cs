// Screens and objects of the Evlatec mode: the ball machine, the target boards and the Evlatec screens.
// The machine stands behind the AI's baseline and fires at the player's half; the boards stand
// in the far half, where a struck ball flies (a smash lands at z 14 to 17).
using UnityEngine;
using UnityEngine.UI;

public static class EvlatecScene
{
	// The board types: the tag that scores them (100, 300 or 500 points) and their full size.
	static readonly string[] tags = { "target30", "target70", "target100" };
	static readonly float[] sizes = { 1.6f, 1.3f, 1f };

	public static void Create()
	{
		MainScene.game.machineprefab = Machine();
		Boards();
		MainScene.AddScreen(Hud(), 13);
		MainScene.AddScreen(Over(), 14);
		MainScene.AddScreen(Pause());
		GameObject popUp = AchievementPopUp();
		AchievementScript achievements = MainScene.achievements;
		achievements.achievementPopUp = popUp;
		achievements.scorePopUp = popUp;
		achievements.achievementDatastreak = new[] { Streak(5), Streak(10), Streak(15), Streak(20) };
		achievements.achievementDatascore = new[] { Score(2000), Score(5000), Score(10000) };
		achievements.achievementDataexactscore = new[] { Exact(1000), Exact(2500), Exact(5000) };
	}

	/// <summary>
	/// The ball machine: fires a ball every two seconds at a point across the player's half, and
	/// runs the round (one minute, a second a step) and its ten levels.
	/// </summary>
	static GameObject Machine()
	{
		GameObject machine = Build.Prefab("BallMachine");
		machine.transform.position = new Vector3(0, 0, 21);
		machine.AddComponent<MeshRenderer>().material = Build.Material("machine");
		machineScripts shooter = machine.AddComponent<machineScripts>();
		shooter.machineBall = MachineBall();
		shooter.machineBallGenerationPos = new Vector3(0, 1.5f, 21);
		shooter.x1 = -2.5f;
		shooter.x2 = 2.5f;
		shooter.generationTime = 2;

		smashTargetScript targets = machine.AddComponent<smashTargetScript>();
		targets.gameTime = 60;
		targets.k = 1;
		targets.levelNumber = 1;
		targets.targetPosition = new[] { new Vector4(-3.5f, -2, 9, 12), new Vector4(-0.8f, 0.8f, 9, 12), new Vector4(2, 3.5f, 9, 12) };
		targets.limitX = 3.5f;
		targets.limitZmin = 8.5f;
		targets.limitZmax = 13;
		// Ten levels, each left at its LevelUpValue score (the last one never, as there is no
		// eleventh): the dearer boards turn up more often, the boards shrink and move faster.
		targets.LevelUpValue = new[] { 1000, 2500, 4500, 7000, 10000, 13500, 17500, 22000, 27000, int.MaxValue };
		targets.Level = new smashTargetScript.level[10];
		for (int i = 0; i < targets.Level.Length; i++)
		{
			float chance = i / 9f;
			targets.Level[i] = new smashTargetScript.level
			{
				pobabilityArray = new[] { 0.6f - 0.3f * chance, 0.3f, 0.1f + 0.3f * chance },
				scaleReductionFactor = 0.04f * i,
				speed = new[] { 1 + 0.3f * i, 1.2f + 0.3f * i, 1.4f + 0.3f * i },
				yPosition = new[] { 1, 1.1f, 1.2f },
			};
		}
		targets.currentLevel = targets.Level[0];
		targets.timerSound = Build.Clip("timer");
		targets.timerendSound = Build.Clip("timerEnd");
		GameObject sound = Build.Prefab("TimerSound");
		sound.AddComponent<AudioSource>();
		targets.soundObjPrefab = sound;
		return machine;
	}

	/// <summary>
	/// A machine ball: still until the machine fires it; the points and the broken board of each
	/// board type show where it breaks a board.
	/// </summary>
	static GameObject MachineBall()
	{
		GameObject ball = CourtScene.Ball("machineBall");
		trainingBallScript script = ball.GetComponent<trainingBallScript>();
		script.pointPrefab = new GameObject[3];
		script.targetbrokenPrefab = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			Point point = Build.Prefab("Points" + tags[i]).AddComponent<Point>();
			point.pointstyle = new GUIStyle();
			script.pointPrefab[i] = point.gameObject;
			script.targetbrokenPrefab[i] = Build.Prefab("Broken" + tags[i]);
			script.targetbrokenPrefab[i].AddComponent<ParticleSystem>();
		}
		return ball;
	}

	/// <summary>
	/// The nine boards of pofun, three of each type (evlatecBoard[slot + 3 * type]), parked far
	/// away and small until the machine places them.
	/// </summary>
	static void Boards()
	{
		GameObject pool = Build.Root("pofun");
		pofun boards = pool.AddComponent<pofun>();
		for (int type = 0; type < 3; type++)
		{
			for (int slot = 0; slot < 3; slot++)
			{
				GameObject board = Build.Box(pool, "Board" + tags[type] + "_" + slot, new Vector3(0, 1.5f, 40), new Vector3(1, 1, 0.5f));
				board.tag = tags[type];
				board.transform.localScale = new Vector3(0.1f, 0.1f, 1);
				board.GetComponent<BoxCollider>().isTrigger = true;
				evlatecBoardScript script = board.AddComponent<evlatecBoardScript>();
				script.xScaleInitial = sizes[type];
				script.scalefactor = 0.05f;
				script.enabled = false;
				boards.evlatecBoard.Add(board);
			}
		}
		pool.SetActive(true);
	}

	/// <summary>
	/// The Evlatec HUD: score and time left (TextManager, isprofunText) and the pause button.
	/// </summary>
	static GameObject Hud()
	{
		TrainingScreenGUIItemManager screen = Build.Screen<TrainingScreenGUIItemManager>("EvlatecScreen");
		GameObject root = screen.gameObject;
		TextManager texts = root.AddComponent<TextManager>();
		texts.isprofunText = true;
		texts.text = new[] { Build.Label(root, "Score").gameObject, Build.Label(root, "Time").gameObject };
		Build.Button(root, "PauseButton");
		return root;
	}

	static GameObject Over()
	{
		EvlaTecOverScreenGUIItemsManager screen = Build.Screen<EvlaTecOverScreenGUIItemsManager>("EvlatecOverScreen");
		GameObject root = screen.gameObject;
		screen.TimesUpTitleAds = Build.Label(root, "TimesUpTitle", "Time's up!").gameObject;
		screen.TimesUpTitleAdsRemoved = Build.Label(root, "TimesUpTitleAdsRemoved", "Time's up!").gameObject;
		screen.TimesUpTitleAds.SetActive(false);
		screen.TimesUpTitleAdsRemoved.SetActive(false);
		screen.newBesthighscoreRibbon = Build.Label(root, "NewBestRibbon", "New high score!").gameObject;
		screen.evlatecOver = new[] { Build.Label(root, "Score"), Build.Label(root, "Time"), Build.Label(root, "HighScore"), Build.Label(root, "Streak") };
		Build.Button(root, "EvlatecHomeButton");
		Build.Button(root, "EvlatecBeatHSButton");
		return root;
	}

	static GameObject Pause()
	{
		PauseScreenGUIItemManager screen = Build.Screen<PauseScreenGUIItemManager>("PauseScreen");
		GameObject root = screen.gameObject;
		Build.Label(root, "Title", "Paused");
		foreach (string name in new[] { "resumeButtonEvlatec", "RematchButtonEvlatec", "giveUpButtonEvlatec" })
		{
			Build.Button(root, name);
		}
		return root;
	}

	static GameObject AchievementPopUp()
	{
		AchievementScreenGUIItemsManager popUp = Build.Screen<AchievementScreenGUIItemsManager>("AchievementScreen");
		Build.Label(popUp.gameObject, "Title", "Achievement unlocked!");
		return popUp.gameObject;
	}

	static AchievementScript.AchievementDataStreak Streak(int count)
	{
		return new AchievementScript.AchievementDataStreak { streakcount = count };
	}

	static AchievementScript.AchievementDataScore Score(int score)
	{
		return new AchievementScript.AchievementDataScore { score = score };
	}

	static AchievementScript.AchievementDataExactScore Exact(int score)
	{
		return new AchievementScript.AchievementDataExactScore { exactscore = score };
	}
}
