// The main scene, "Tennis Gameplay": the objects the scripts find by tag, name or reference, with
// their inspector values. The objects wake in the order Unity's script execution order gives
// them: the game objects first, the data object (which shows the first screen) last.
using GreedyGame.Runtime.Common;
using UnityEngine;

public static class MainScene
{
	public static ScreenManager screenManager;
	public static GameObject popUpManager;

	public static void Build()
	{
		GameObject external = global::Build.Root("ExternalInterfaceHandler");
		external.AddComponent<ExternalInterfaceHandler>();

		GameObject controller = global::Build.Root("GameController", "GameController");
		gameManager game = controller.AddComponent<gameManager>();
		gameComponent components = controller.AddComponent<gameComponent>();
		ballGenerator balls = controller.AddComponent<ballGenerator>();
		userInput input = controller.AddComponent<userInput>();
		scoreManager score = controller.AddComponent<scoreManager>();
		playerControlScript player = controller.AddComponent<playerControlScript>();
		AIManager ai = controller.AddComponent<AIManager>();

		GameObject cameraObj = global::Build.Root("Main Camera", "MainCamera");
		cameraObj.AddComponent<Camera>();
		cameraObj.AddComponent<AudioSource>();
		GUICamRot camRot = cameraObj.AddComponent<GUICamRot>();
		camRot.myTransform = cameraObj.transform;
		SoundManager sound = cameraObj.AddComponent<SoundManager>();
		TournamentDelegate tournaments = cameraObj.AddComponent<TournamentDelegate>();

		GameObject tournamentObj = global::Build.Root("TournamentManager");
		TournamentManager tournamentManager = tournamentObj.AddComponent<TournamentManager>();

		GameObject instructionObj = global::Build.Root("InstructionManager");
		InstructionManager instructions = instructionObj.AddComponent<InstructionManager>();
		InstructionMessage messages = instructionObj.AddComponent<InstructionMessage>();

		GameObject bonusObj = global::Build.Root("DailyBonusHandler");
		DailyBonusHandler bonus = bonusObj.AddComponent<DailyBonusHandler>();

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
		ChallengerStatus challengers = dataObj.AddComponent<ChallengerStatus>();
		AchievementScript achievements = dataObj.AddComponent<AchievementScript>();
		dataStorageInDeviceManager data = dataObj.AddComponent<dataStorageInDeviceManager>();

		// Sound: blank clips; music and effects on.
		sound.guiSound = global::Build.Clip("gui");
		sound.gamePlaySound = global::Build.Clip("gameplay");
		sound.evlatecSound = global::Build.Clip("evlatec");
		sound.levelStateSound = global::Build.Clips("level", 3);
		sound.AdvantageSound = global::Build.Clips("advantage", 2);
		sound.GameOverSound = global::Build.Clips("gameover", 2);
		sound.ShotSound = global::Build.Clips("shot", 4);
		sound.ShotSoundVolume = new[] { 1f, 1f, 1f, 1f };
		sound.scoreSound = global::Build.Clips("score", 8);
		sound.ClockSound = global::Build.Clips("clock", 3);
		sound.boradbreakingSound = global::Build.Clips("board", 3);
		game.sound = 1;
		game.sfx = 1;

		// Screens.
		popUpManager = global::Build.Prefab("PopUpScreenManger");
		ScreenManager popUps = popUpManager.AddComponent<ScreenManager>();
		popUps._groupName = "subscreen2";
		popUps._GUIItmManagerArr = new GameObject[] { MatchScreens.SetWinner(), MatchScreens.LockedPopUp() };
		GameObject settings = MenuScreens.Settings("SettingPage", false, sound.guiSound);
		GameObject settingsWithMic = MenuScreens.Settings("SettingPageOptOut", true, sound.guiSound);
		GameObject staminaCamera = MatchScreens.StaminaCamera();
		screenManager._GUIItmManagerArr = new GameObject[]
		{
			MenuScreens.Home(settings, settingsWithMic, popUpManager),
			MatchScreens.ExhibitionSetup(popUpManager),
			MenuScreens.Welcome(),
			MatchScreens.Loading(sound.guiSound),
			MatchScreens.PlayerVsAI(),
			MatchScreens.GameArea<GameAreaGUIItemManager>("GameAreaScreen", staminaCamera),
			null,
			MenuScreens.Profile(),
			null, null, null, null, null, null, null, null,
			MatchScreens.Result("ExhibitionWinScreen"),
			MatchScreens.Result("ExhibitionLostScreen"),
		};
		score.scorePrefab = MatchScreens.Flash("ScorePopUp", "Point");
		score.deucePrefab = MatchScreens.Flash("DeucePopUp", "Deuce");
		score.AdvantagePrefab = MatchScreens.Advantage();
		score.breakPointPrefab = MatchScreens.BreakPoint("BreakPoint");
		score.breakPointPrefabAds = MatchScreens.BreakPoint("BreakPointAds");

		// The player and the coins.
		game.profilePlayerPic = global::Build.Blanks(4);
		game.buyCoinReq = new[] { 1000, 2000, 3000, 4000, 5000 };
		game.shopStadium1CoinReq = 10000;
		game.shopStadium2CoinReq = 20000;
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
		components.stadium = new System.Collections.Generic.List<GameObject> { stadium1 };
		components.match = new System.Collections.Generic.List<int> { 1, 3, 5 };

		CourtScene.Build(game, balls, input, score, player, ai, cameraObj);

		// Tournaments, challengers, achievements and tips.
		tournamentManager._sgameManager = game;
		tournamentManager._sdataStorageInDeviceManager = data;
		tournamentManager.TournamentStatusData = new TournamentManager.TournamentStatus[0];
		tournaments.mainScreenManager = screenManager;
		tournaments._SubScreenManagerPrefab = popUpManager;
		challengers.challengerData = new ChallengerStatus.challengerStatusData[0];
		achievements.achievementDatastreak = new AchievementScript.AchievementDataStreak[0];
		achievements.achievementDatascore = new AchievementScript.AchievementDataScore[0];
		achievements.achievementDataexactscore = new AchievementScript.AchievementDataExactScore[0];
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
		instructions.InstructionScreenManager = popUps;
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

		global::Build.Activate(external, controller, cameraObj, tournamentObj, instructionObj, bonusObj, handler, managerObj, greedy, stadium1, dataObj);
	}
}
