// Screen prefabs of a match: the exhibition set-up, the loading screen, the players' screen, the
// exhibition HUD, the result screens and the pop-ups of a rally.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the exhibition and match screens and registers them at fixed slots or after them. It also
/// adds two pop-ups and hands the rally's pop-up prefabs to the score manager.
/// </summary>
public static class MatchScreens
{
	/// <summary>
	/// Built once and shared: this class's HUD and ChallengeScene's challenge HUD both get it.
	/// </summary>
	public static GameObject staminaCamera;

	public static void Create()
	{
		staminaCamera = StaminaCamera();
		// Fixed slots 1, 3, 4 and 5; the two result screens after them take the next free slots
		// from 16.
		MainScene.AddScreen(ExhibitionSetup(MainScene.popUpManager), 1);
		MainScene.AddScreen(Loading(MainScene.sound.guiSound), 3);
		MainScene.AddScreen(PlayerVsAI(), 4);
		MainScene.AddScreen(GameArea<GameAreaGUIItemManager>("GameAreaScreen", staminaCamera), 5);
		MainScene.AddScreen(Result("ExhibitionWinScreen"));
		MainScene.AddScreen(Result("ExhibitionLostScreen"));
		// Pop-ups take their place in the pop-up manager's list in call order.
		MainScene.AddPopUp(SetWinner());
		MainScene.AddPopUp(LockedPopUp());
		scoreManager score = MainScene.score;
		// These prefabs go straight to the score manager rather than into either screen list.
		score.scorePrefab = Flash("ScorePopUp", "Point");
		score.deucePrefab = Flash("DeucePopUp", "Deuce");
		score.AdvantagePrefab = Advantage();
		score.breakPointPrefab = BreakPoint("BreakPoint");
		score.breakPointPrefabAds = BreakPoint("BreakPointAds");
	}

	public static GameObject ExhibitionSetup(GameObject popUpManager)
	{
		DiffScreenGUIItemsManager screen = Build.Screen<DiffScreenGUIItemsManager>("ExhibitionScreen");
		GameObject root = screen.gameObject;
		// Eleven plain buttons, told apart only by name.
		foreach (string name in new[] { "Stadium1", "Stadium2", "Stadium3", "Difficulty1", "Difficulty2", "Difficulty3", "Match1", "Match2", "Match3", "PlayButton", "BackButton" })
		{
			Build.Button(root, name);
		}
		screen.SubScreenPrefab = popUpManager;
		return root;
	}

	public static GameObject LockedPopUp()
	{
		LockedScreenGUIItemsManager screen = Build.Screen<LockedScreenGUIItemsManager>("LockedScreen");
		Build.Label(screen.gameObject, "Message", "Buy this stadium in the shop first");
		Build.Button(screen.gameObject, "OkButton");
		return screen.gameObject;
	}

	/// <summary>
	/// Create passes the sound manager's gui clip, which MainScene.Build sets before calling it.
	/// </summary>
	public static GameObject Loading(AudioClip guiSound)
	{
		LoadingProufunGUIItemsManager screen = Build.Screen<LoadingProufunGUIItemsManager>("LoadingEvlatecScreen");
		GameObject root = screen.gameObject;
		screen.loadingPage = Build.Picture(root, "LoadingPage");
		// The field holds the button's GameObject, not the GUIItemButton.
		screen.taptoPlay = Build.Button(root, "TapToContinue").gameObject;
		screen.loadingTexture = Build.Blank("loading");
		screen.LoadingWebTexture = Build.Blank("loadingWeb");
		screen.ClickToStartTexture = Build.Blank("clickToStart");
		screen.guisound = guiSound;
		return root;
	}

	public static GameObject PlayerVsAI()
	{
		PlayerVsAIScreenGUIItemsManager screen = Build.Screen<PlayerVsAIScreenGUIItemsManager>("PlayerVsAIScreen");
		GameObject root = screen.gameObject;
		screen.playerName = Build.Label(root, "PlayerName");
		screen.aiName = Build.Label(root, "AIName");
		Build.Label(root, "Versus", "VS");
		screen.playerPic = Build.Picture(root, "PlayerPic").GetComponent<Image>();
		screen.aiPic = Build.Picture(root, "AIPic").GetComponent<Image>();
		return root;
	}

	/// <summary>
	/// The match HUD: the score panels of both layouts (with ads and with ads removed, shown by
	/// CheckInternet) filled by its TextManager, the stamina labels and the pause buttons.
	/// </summary>
	public static GameObject GameArea<T>(string name, GameObject staminaCamera) where T : GUIItemsManager
	{
		// T picks the manager type, so the exhibition HUD and the challenge HUD share this layout.
		T screen = Build.Screen<T>(name);
		GameObject root = screen.gameObject;
		TextManager texts = root.AddComponent<TextManager>();
		// Twelve entries: six slots for each of the two layouts.
		texts.text = new GameObject[12];
		string[] slots = { "playerSet", "playerScore", "aiSet", "aiScore", "PlayerName", "AIName" };
		for (int layout = 0; layout < 2; layout++)
		{
			string suffix = layout == 0 ? "Ads" : "AdsRemoved";
			for (int i = 0; i < slots.Length; i++)
			{
				Text label = Build.Label(root, slots[i] + suffix);
				label.gameObject.SetActive(false);
				// Slot i of layout l sits at l * 6 + i, so "aiScoreAdsRemoved" (layout 1, slot 3)
				// is entry 9.
				texts.text[layout * 6 + i] = label.gameObject;
				// Reflection fills two fields per label, for example playerSetAds with the Text
				// and playerSetAdsObj with its object, so each T needs every such field or Set
				// throws.
				Build.Set(screen, slots[i] + suffix, label);
				Build.Set(screen, slots[i] + suffix + "Obj", label.gameObject);
			}
			// The panels are named, for instance, "AiScoreAdsBG", and each is stored in the field
			// of the same name.
			GameObject aiPanel = Build.Picture(root, "AiScore" + suffix + "BG");
			GameObject playerPanel = Build.Picture(root, "PlayerScore" + suffix + "BG");
			aiPanel.SetActive(false);
			playerPanel.SetActive(false);
			Build.Set(screen, "AiScore" + suffix + "BG", aiPanel);
			Build.Set(screen, "PlayerScore" + suffix + "BG", playerPanel);
			// The object is named PauseButtonGame plus the suffix but stored in the field
			// PauseButton plus the suffix.
			GameObject pause = Build.Button(root, "PauseButtonGame" + suffix).gameObject;
			pause.SetActive(false);
			Build.Set(screen, "PauseButton" + suffix, pause);
		}
		// There is only one pair of stamina labels, stored in the Ads-named fields.
		Build.Set(screen, "aistaminaAds", Build.Label(root, "AIStaminaName"));
		Build.Set(screen, "playerstaminaAds", Build.Label(root, "PlayerStaminaName"));
		Build.Set(screen, "staminacameraPrefab", staminaCamera);
		return root;
	}

	public static GameObject StaminaCamera()
	{
		GameObject camera = Build.Prefab("StaminaCamera", "CameraUi");
		camera.AddComponent<Camera>();
		return camera;
	}

	public static GameObject Result(string name)
	{
		MatchResultScreenGUIItemsManager screen = Build.Screen<MatchResultScreenGUIItemsManager>(name);
		GameObject root = screen.gameObject;
		// The title comes from the name, case-sensitively: "ExhibitionWinScreen" reads "You won"
		// and "ChallengeLostScreen" reads "You lost".
		Build.Label(root, "Title", name.Contains("Win") ? "You won" : "You lost");
		screen.playerName = Build.Label(root, "PlayerName");
		screen.aiName = Build.Label(root, "AIName");
		screen.playerGames = Build.Label(root, "PlayerGames");
		screen.aiGames = Build.Label(root, "AIGames");
		Build.Button(root, "HomeButton");
		return root;
	}

	public static GameObject SetWinner()
	{
		SetScreenGUIItemsManager screen = Build.Screen<SetScreenGUIItemsManager>("SetWinnerPopUp");
		Build.Label(screen.gameObject, "Title", "Game won by");
		screen.winnerNameText = Build.Label(screen.gameObject, "WinnerName");
		Build.Button(screen.gameObject, "TapButton");
		return screen.gameObject;
	}

	/// <summary>
	/// A pop-up that shows a word for a moment and closes itself.
	/// </summary>
	public static GameObject Flash(string name, string text)
	{
		// The score and deuce pop-ups share this manager type; only the word in deuceText differs.
		DeuceScreenGUIItemsManager popUp = Build.Screen<DeuceScreenGUIItemsManager>(name);
		popUp.deuceText = Build.Label(popUp.gameObject, "Text", text);
		return popUp.gameObject;
	}

	public static GameObject Advantage()
	{
		AdvantagepopUpGUIItemsManager popUp = Build.Screen<AdvantagepopUpGUIItemsManager>("AdvantagePopUp");
		Build.Label(popUp.gameObject, "Title", "Advantage");
		popUp.nameText = Build.Label(popUp.gameObject, "Name");
		return popUp.gameObject;
	}

	public static GameObject BreakPoint(string name)
	{
		// A plain prefab with only a label and no manager component.
		GameObject popUp = Build.Prefab(name);
		Build.Label(popUp, "Text", "Break Point");
		return popUp;
	}
}
