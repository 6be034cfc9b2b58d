// The main scene, "Tennis Gameplay": the objects the scripts find by tag, name or reference, with
// their inspector values. The objects wake in the order Unity's script execution order gives
// them: the game objects first, the data object (which shows the first screen) last.
using System.Collections.Generic;
using GreedyGame.Runtime.Common;
using UnityEngine;

/// <summary>
/// Holds the scene's shared components in static fields. Build makes every scene object inactive,
/// runs each part's builder in a fixed order and hands the collected screens to the two screen
/// managers.
/// </summary>
public static class MainScene
{
	// The scene's objects, for the builders of each part of the game.
	public static gameManager game;
	public static ballGenerator balls;
	public static userInput input;
	public static scoreManager score;
	public static playerControlScript player;
	public static AIManager ai;
	public static GameObject cameraObj;
	public static SoundManager sound;
	public static TournamentDelegate tournaments;
	public static TournamentManager tournamentManager;
	public static InstructionManager instructions;
	public static DailyBonusHandler bonus;
	public static ChallengerStatus challengers;
	public static AchievementScript achievements;
	public static dataStorageInDeviceManager data;
	public static ScreenManager screenManager;
	public static GameObject popUpManager;

	/// <summary>
	/// The slot list that AddScreen fills and Build hands to the main screen manager; it stays null
	/// until Build allocates it, so AddScreen cannot be used before then.
	/// </summary>
	static GameObject[] screens;
	static List<GameObject> popUps;

	/// <summary>
	/// Puts a screen prefab in the main screen manager's list, at the index the code opens it by,
	/// or after the indexed ones.
	/// </summary>
	public static void AddScreen(GameObject screen, int index = -1)
	{
		if (index < 0)
		{
			// An unindexed screen takes the first null slot at or after 16; if the slots from 16
			// on are empty, the first such screen goes to 16 and the next to 17.
			index = System.Array.IndexOf(screens, null, 16);
			if (index < 0)
			{
				// When every slot from 16 to the end is full, the array grows by eight and the
				// screen takes the first new slot: 24 slots become 32 and the screen goes to 24.
				index = screens.Length;
				System.Array.Resize(ref screens, index + 8);
			}
		}
		// An indexed call overwrites whatever already sits at that index.
		screens[index] = screen;
	}

	/// <summary>
	/// Puts a pop-up screen in the pop-up screen manager's list ("PopUpScreenManger").
	/// </summary>
	public static void AddPopUp(GameObject screen)
	{
		popUps.Add(screen);
	}

	public static void Build()
	{
		// global:: is needed because inside this method the name Build means the method itself,
		// not the helper class.
		GameObject external = global::Build.Root("ExternalInterfaceHandler");
		external.AddComponent<ExternalInterfaceHandler>();

		// Every game controller component lives on this one object, which is tagged
		// "GameController".
		GameObject controller = global::Build.Root("GameController", "GameController");
		game = controller.AddComponent<gameManager>();
		gameComponent components = controller.AddComponent<gameComponent>();
		balls = controller.AddComponent<ballGenerator>();
		input = controller.AddComponent<userInput>();
		score = controller.AddComponent<scoreManager>();
		player = controller.AddComponent<playerControlScript>();
		ai = controller.AddComponent<AIManager>();

		// The MainCamera tag lets Camera.main find this object; the sound manager and the
		// tournament delegate are also placed on it.
		cameraObj = global::Build.Root("Main Camera", "MainCamera");
		cameraObj.AddComponent<Camera>();
		cameraObj.AddComponent<AudioSource>();
		GUICamRot camRot = cameraObj.AddComponent<GUICamRot>();
		camRot.myTransform = cameraObj.transform;
		sound = cameraObj.AddComponent<SoundManager>();
		tournaments = cameraObj.AddComponent<TournamentDelegate>();

		GameObject tournamentObj = global::Build.Root("TournamentManager");
		tournamentManager = tournamentObj.AddComponent<TournamentManager>();

		GameObject instructionObj = global::Build.Root("InstructionManager");
		instructions = instructionObj.AddComponent<InstructionManager>();
		InstructionMessage messages = instructionObj.AddComponent<InstructionMessage>();

		GameObject bonusObj = global::Build.Root("DailyBonusHandler");
		bonus = bonusObj.AddComponent<DailyBonusHandler>();

		GameObject handler = global::Build.Root("ScreenManagerHandler");
		handler.AddComponent<ScreenManagerHandler>();

		GameObject managerObj = global::Build.Root("ScreenManager", "ScreenManager");
		screenManager = managerObj.AddComponent<ScreenManager>();

		GameObject greedy = global::Build.Root("GreedyGamesAssetsManager");
		GreedyAdManager adManager = greedy.AddComponent<GreedyAdManager>();
		adManager.adUnits = new[] { "unit-973", "unit-974", "unit-975", "unit-976", "unit-977", "unit-978", "unit-979", "unit-980", "unit-981", "unit-1000" };
		GreedyGamesAssetsManager assets = greedy.AddComponent<GreedyGamesAssetsManager>();

		GameObject stadium1 = global::Build.Root("stadium1");
		stadium1.AddComponent<satdium1Loaded>();

		GameObject dataObj = global::Build.Root("DataStorage");
		challengers = dataObj.AddComponent<ChallengerStatus>();
		achievements = dataObj.AddComponent<AchievementScript>();
		data = dataObj.AddComponent<dataStorageInDeviceManager>();

		// Sound: blank clips; music and effects on.
		sound.guiSound = global::Build.Clip("gui");
		sound.gamePlaySound = global::Build.Clip("gameplay");
		sound.evlatecSound = global::Build.Clip("evlatec");
		sound.levelStateSound = global::Build.Clips("level", 3);
		sound.AdvantageSound = global::Build.Clips("advantage", 2);
		sound.GameOverSound = global::Build.Clips("gameover", 2);
		sound.ShotSound = global::Build.Clips("shot", 4);
		// One volume for each of the four shot clips.
		sound.ShotSoundVolume = new[] { 1f, 1f, 1f, 1f };
		sound.scoreSound = global::Build.Clips("score", 8);
		sound.ClockSound = global::Build.Clips("clock", 3);
		sound.boradbreakingSound = global::Build.Clips("board", 3);
		game.sound = 1;
		game.sfx = 1;

		// Screens.
		popUpManager = global::Build.Prefab("PopUpScreenManger");
		ScreenManager popUpScreens = popUpManager.AddComponent<ScreenManager>();
		popUpScreens._groupName = "subscreen2";
		// Tables that the parts of the game fill.
		tournamentManager.TournamentStatusData = new TournamentManager.TournamentStatus[0];
		challengers.challengerData = new ChallengerStatus.challengerStatusData[0];
		achievements.achievementDatastreak = new AchievementScript.AchievementDataStreak[0];
		achievements.achievementDatascore = new AchievementScript.AchievementDataScore[0];
		achievements.achievementDataexactscore = new AchievementScript.AchievementDataExactScore[0];
		// The court goes first; it adds no screen, and that matters because the screen list is
		// allocated only after it.
		CourtScene.Create();
		popUps = new List<GameObject>();
		// Twenty-four slots. The fixed indexes used by MatchScreens, EvlatecScene and
		// ChallengeScene (1, 3, 4, 5 and 11 to 14) stay below 16, where unindexed screens begin.
		screens = new GameObject[24];
		// The order counts. MatchScreens reads the sound manager's gui clip and the pop-up manager
		// set above, and it must run before ChallengeScene, which uses its stamina camera. The
		// call order also decides which unindexed screen gets which slot.
		MenuScreens.Create();
		MatchScreens.Create();
		PauseScreens.Create();
		EvlatecScene.Create();
		TournamentScene.Create();
		ChallengeScene.Create();
		ShopScene.Create();
		// Handed over only after every builder has run; popUps is copied by ToArray, so a pop-up
		// added later would not reach the manager.
		screenManager._GUIItmManagerArr = screens;
		popUpScreens._GUIItmManagerArr = popUps.ToArray();

		// The player and the coins.
		game.profilePlayerPic = global::Build.Blanks(4);
		game.buyCoinReq = new[] { 1000, 2000, 3000, 4000, 5000 };
		game.shopStadium1CoinReq = 10000;
		game.shopStadium2CoinReq = 20000;
		// The camera resets 3 up and 9 back, behind the player's baseline at z -4.5, pitched 15
		// degrees down.
		game.resetCamPosition = new Vector3(0, 3, -9);
		game.resetCamRotation = new Vector3(15, 0, 0);
		game.mainCam = cameraObj;
		game.stadium1 = stadium1;
		game.gameComponentVar = components;
		game.ball_generator = balls;
		game.scoreManagerVar = score;
		game.aimanagerVar = ai;
		game.playercontrolScrVar = player;
		game.user_Input = input;
		game.dataStorageInDeviceManagerVar = data;
		game.SubScreenPrefab = popUpManager;
		game._sDailyBonusHandler = bonus;
		components.stadium = new List<GameObject> { stadium1 };
		components.match = new List<int> { 1, 3, 5 };


		// Tournaments, challengers, achievements and tips.
		tournamentManager._sgameManager = game;
		tournamentManager._sdataStorageInDeviceManager = data;
		tournaments.mainScreenManager = screenManager;
		tournaments._SubScreenManagerPrefab = popUpManager;
		messages.challengerAlertMsg = new[] { "Your challenger is waiting", "Beat them all", "Who is next?", "Show them your game", "A new rival awaits" };
		messages.pointSetWinMsg = new[] { "Well played!", "Great shot!", "Keep it up!", "That's the way!", "Nice point!" };
		messages.pointSetLostMsg = new[] { "Watch the ball", "Move to the ball early", "Swipe smoothly", "Aim inside the lines", "Stay focused" };
		messages.tournamentGameWinMsg = new[] { "Champion play!", "What a match!", "You won it!", "Superb!", "On to the next!" };
		messages.tournamentGameLostMsg = new[] { "Better luck next time", "Train and come back", "So close!", "Keep practising", "Try again" };
		messages.netCollisionMsg = new[] { "Aim higher over the net", "Lift the ball", "Too low!", "Clear the net", "Swipe longer" };
		messages.hittingOutsideMsg = new[] { "Keep it inside the lines", "Too wide!", "Aim for the court", "Less power", "Out!" };
		instructions.happyTexture = global::Build.Blank("happy");
		instructions.angryTexture = global::Build.Blank("angry");
		instructions.sadTexture = global::Build.Blank("sad");
		score._instructionManager = instructions;
		score.scrmanager = screenManager;
		score.SubScreenPrefab = popUpManager;
		bonus.mainScreenManager = screenManager;
		data.scrmanager = screenManager;
		data.achievementScr = achievements;
		data._sTournamentManager = tournamentManager;

		// Ad creatives on the court's materials.
		global::Build.Set(assets, "Courts", new[] { global::Build.Material("court1"), global::Build.Material("court2"), global::Build.Material("court3") });
		global::Build.Set(assets, "Envs", new[] { global::Build.Material("env1"), global::Build.Material("env2"), global::Build.Material("env3") });
		global::Build.Set(assets, "DGLogo", global::Build.Material("logo"));
		global::Build.Set(assets, "Ball", global::Build.Material("ball"));
		global::Build.Set(assets, "Net", global::Build.Material("net"));
		global::Build.Set(assets, "Racket", global::Build.Material("racket"));

		// SetActive wakes each root's components in the listed order. The court is activated
		// earlier, by CourtScene.Create, and prefabs are not in this list.
		global::Build.Activate(external, controller, cameraObj, tournamentObj, instructionObj, bonusObj, handler, managerObj, greedy, stadium1, dataObj);
	}
}
