// Screen prefabs of the menus: welcome, home, settings and stats.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the menu screens in code and registers them with MainScene at fixed indices: home at 0,
/// welcome at 2 and profile at 7. Create builds both settings pages first, because Home takes them
/// and the shared pop-up manager as arguments. Each builder gets a manager component from
/// Build.Screen, hangs its buttons, labels and pictures under that root, and wires the manager's
/// fields to them. It then returns the root. CoinLabel is public so other screens can show the
/// coins the same way.
/// </summary>
public static class MenuScreens
{
	public static void Create()
	{
		AudioClip guiSound = MainScene.sound.guiSound;
		// The first Settings call (no opt-out) reaches Home as settings and ends in
		// _seetingpagenormal. The second, with the opt-out items, ends in _SettingPage.
		MainScene.AddScreen(Home(Settings("SettingPage", false, guiSound), Settings("SettingPageOptOut", true, guiSound), MainScene.popUpManager), 0);
		MainScene.AddScreen(Welcome(), 2);
		MainScene.AddScreen(Profile(), 7);
	}

	public static GameObject Welcome()
	{
		welcomeScreenGUIItemsManager screen = Build.Screen<welcomeScreenGUIItemsManager>("WelcomeScreen");
		GameObject root = screen.gameObject;
		Build.Label(root, "Title", "Enter your name");
		screen.playertextue = Build.Picture(root, "Player_1");
		GameObject field = Build.Child(root, "NameField");
		InputTextManager input = field.AddComponent<InputTextManager>();
		// The input field gets its own new skin and fonts. The field accepts at most 12 letters.
		input.myskin = new GUISkin();
		input.numberorStringOnly = true;
		input.maxLetter = 12;
		input.Pos = new Rect(0.3f, 0.45f, 0.4f, 0.08f);
		input.ipodFont = new Font();
		input.ipadFont = new Font();
		input.ipad3Font = new Font();
		screen.Inputtextfield = field;
		Build.Button(root, "LetsPlayButton");
		return root;
	}

	public static GameObject Home(GameObject settings, GameObject settingsWithMic, GameObject popUpManager)
	{
		HomeScrenGUIItemsManager screen = Build.Screen<HomeScrenGUIItemsManager>("HomeScreenButton");
		GameObject root = screen.gameObject;
		// These six buttons are created but stored in no field. Only the buttons below are wired
		// into the manager.
		foreach (string name in new[] { "Evlatec", "Exhibition", "Tournament", "Challenge", "Shop", "Stats" })
		{
			Build.Button(root, name);
		}
		screen.RemoveAds = Build.Button(root, "RemoveAdsButton").gameObject;
		screen._ReturnToMenu = Build.Button(root, "ReturnToMenu").gameObject;
		screen.Gamecenter = Build.Button(root, "Achievements").gameObject;
		screen.Achivement = Build.Button(root, "AchievementSecond").gameObject;
		GUIItemButton setting = Build.Button(root, "Setting");
		// Only the Setting button gets the entry and exit animation components.
		setting.gameObject.AddComponent<MenuItemEntryAnim>();
		setting.gameObject.AddComponent<MenuItemExitAnim>();
		screen.Setting = setting.gameObject;
		CoinLabel(root);
		screen._SettingPage = settingsWithMic;
		screen._seetingpagenormal = settings;
		screen.SubScreenPrefab = popUpManager;
		screen.objectPrefabArray = new[] { Build.Prefab("bg1"), Build.Prefab("bg2") };
		return root;
	}

	/// <summary>
	/// A label that shows the coins (TextManager, isShopScreenText).
	/// </summary>
	public static Text CoinLabel(GameObject root)
	{
		Text coins = Build.Label(root, "CoinText");
		TextManager texts = coins.gameObject.AddComponent<TextManager>();
		texts.isShopScreenText = true;
		// The TextManager's text array holds just this one label's object.
		texts.text = new[] { coins.gameObject };
		return coins;
	}

	/// <summary>
	/// The settings page; with the mic opt-out items for the FreeWithAlphonso build.
	/// </summary>
	public static GameObject Settings(string name, bool micOptOut, AudioClip guiSound)
	{
		OptOutManger page = Build.Screen<OptOutManger>(name);
		GameObject root = page.gameObject;
		page.guiSound = guiSound;
		foreach (string item in new[] { "CancelButton", "Sound_0", "Sound_1", "Music_0", "Music_1", "HperLink" })
		{
			Build.Button(root, item);
		}
		// Only the opt-out page gets the two buttons and the two indicator pictures. On the plain
		// page the indicator fields stay unset.
		if (micOptOut)
		{
			Build.Button(root, "OptOutOn");
			Build.Button(root, "OptOutOff");
			page._GoOptOutOnIndicator = Build.Picture(root, "OptOutOnIndicator");
			page._GoOptOutOffIndicator = Build.Picture(root, "OptOutOffIndicator");
		}
		// The page never calls Init, so its items know their manager from the prefab.
		foreach (GUIItem item in root.GetComponentsInChildren<GUIItem>(true))
		{
			item._guiItemsManager = page;
		}
		return root;
	}

	public static GameObject Profile()
	{
		PlayerProfileScreenGUIItemsManager screen = Build.Screen<PlayerProfileScreenGUIItemsManager>("PlayerProfileScreen");
		GameObject root = screen.gameObject;
		TextManager texts = root.AddComponent<TextManager>();
		texts.isprofileScreenText = true;
		// The order here is the index order of texts.text: GamesPlayed at 0 through BreakPointsWon
		// at 6.
		string[] names = { "GamesPlayed", "TournamentsWon", "BreakPoints", "CoinsWon", "GamesWon", "TournamentsPlayed", "BreakPointsWon" };
		texts.text = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			texts.text[i] = Build.Label(root, names[i]).gameObject;
		}
		Build.Button(root, "BackButton");
		return root;
	}
}
