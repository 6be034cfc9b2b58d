// Screens of a paused match (exhibition and tournament; the challenge's comes with the challenge),
// the coin and stamina pop-ups, and the coach's tip.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the exhibition and tournament pause screens, the coin and stamina pop-ups, and the
/// coach's tip, and registers them with MainScene. Pause is generic over the manager type, so both
/// pause screens share one layout. Because T is known only as a GUIItemsManager, its fields are
/// filled by name through Build.Set. The tip screen lives in its own ScreenManager, which is handed
/// to MainScene.instructions.
/// </summary>
public static class PauseScreens
{
	public static void Create()
	{
		// Only the exhibition screen is given an index (6). The tournament one also passes false,
		// so it gets no rematch button. With suffix "Game" and an empty coin suffix, the names
		// come out as "giveupButtonGame" and "moreCoinButton".
		MainScene.AddScreen(Pause<PauseScreenGamePlayGUIItemManager>("PauseScreenGamePlay", "Game", ""), 6);
		MainScene.AddScreen(Pause<PauseScreenTournamentGUIItemManager>("PauseScreenTournament", "Game", "", false));
		MainScene.AddPopUp(NotEnoughCoin());
		MainScene.AddPopUp(StaminaPopUp());

		GameObject tips = Build.Root("InstructionScreenManager");
		ScreenManager tipScreens = tips.AddComponent<ScreenManager>();
		tipScreens._GUIItmManagerArr = new[] { Tip() };
		MainScene.instructions.InstructionScreenManager = tipScreens;
		// The root is activated only after its ScreenManager has its screen list and has been
		// handed to the instructions.
		tips.SetActive(true);
	}

	/// <summary>
	/// A pause screen: give up, resume, rematch (where the mode has one), more coins, and the
	/// three stamina top-ups with their prices; its TextManager (ispausetext) shows the coins.
	/// </summary>
	public static GameObject Pause<T>(string name, string suffix, string coinSuffix, bool rematch = true) where T : GUIItemsManager
	{
		T screen = Build.Screen<T>(name);
		GameObject root = screen.gameObject;
		Build.Button(root, "giveupButton" + suffix);
		Build.Button(root, "resumeButton" + suffix);
		if (rematch)
		{
			Build.Button(root, "rematchButton" + suffix);
		}
		Build.Set(screen, "moreCoinButton", Build.Button(root, "moreCoinButton" + coinSuffix).gameObject);
		// packs and prices are read in step. For i = 0 this builds "fiftystaminaButton" with a
		// Price label of "2000", stored in buyButtonText1. For i = 2 it builds "tenstaminaButton"
		// with "500", stored in buyButtonText3.
		string[] packs = { "fifty", "twentyfive", "ten" };
		string[] prices = { "2000", "1250", "500" };
		for (int i = 0; i < packs.Length; i++)
		{
			GUIItemButton button = Build.Button(root, packs[i] + "staminaButton" + coinSuffix);
			Build.Set(screen, "buyButtonText" + (i + 1), Build.Label(button.gameObject, "Price", prices[i]).gameObject);
		}
		Text coins = Build.Label(root, "CoinText");
		// The same coin label goes both to _coinText and to the TextManager's text array below.
		Build.Set(screen, "_coinText", coins);
		Build.Set(screen, "SubScreenPrefab", MainScene.popUpManager);
		TextManager texts = root.AddComponent<TextManager>();
		texts.ispausetext = true;
		texts.text = new[] { coins.gameObject };
		return root;
	}

	/// <summary>
	/// The coin pop-up: the coin packs, free coins, rating and back.
	/// </summary>
	public static GameObject NotEnoughCoin()
	{
		NotEnoughCoinsGUIItemsManager popUp = Build.Screen<NotEnoughCoinsGUIItemsManager>("NotEnoughCoin");
		GameObject root = popUp.gameObject;
		popUp.Title = Build.Label(root, "Title", "Not enough coins");
		popUp.power = Build.Label(root, "Power");
		// This gives five buttons, such as "BuyButton2000Coin" and "BuyButton60000Coin".
		foreach (string pack in new[] { "2000", "5000", "12000", "25000", "60000" })
		{
			Build.Button(root, "BuyButton" + pack + "Coin");
		}
		Build.Button(root, "FreeCoinsbtn");
		// A second manager is added to the same root, and only its rate button is wired.
		BuyMoreCoinScreenGUIItemManager coins = root.AddComponent<BuyMoreCoinScreenGUIItemManager>();
		coins._rateAppButton = Build.Button(root, "RateAppButton").gameObject;
		popUp._closeButton1 = Build.Button(root, "BackButtonBuyCoin");
		return root;
	}

	public static GameObject StaminaPopUp()
	{
		// The stamina pop-up reuses the coin pop-up's manager, with an untitled Title, a Power
		// label and OK as its close button.
		NotEnoughCoinsGUIItemsManager popUp = Build.Screen<NotEnoughCoinsGUIItemsManager>("StraminaPopupScreen");
		popUp.Title = Build.Label(popUp.gameObject, "Title");
		popUp.power = Build.Label(popUp.gameObject, "Power");
		popUp._closeButton1 = Build.Button(popUp.gameObject, "OkButton");
		return popUp.gameObject;
	}

	static GameObject Tip()
	{
		InstructionScreenGUIItemsManager tip = Build.Screen<InstructionScreenGUIItemsManager>("IndtructionPrefab");
		tip._fDelayTime = 2;
		// The fields take the GUIItemText and GUIItemImage components from the label and picture
		// objects.
		tip.InstructionText = Build.Label(tip.gameObject, "Tip").GetComponent<GUIItemText>();
		tip.InstructorImage = Build.Picture(tip.gameObject, "Coach").GetComponent<GUIItemImage>();
		return tip.gameObject;
	}
}
