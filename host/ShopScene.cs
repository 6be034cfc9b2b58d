// Screens and objects of the shop: its tabs, upgrades, stadiums, coin packs, free coins, rating and the daily bonus.
using UnityEngine;
using UnityEngine.UI;

public static class ShopScene
{
	public static void Create()
	{
		GameObject scrollCamera = Build.Prefab("ScrollCamera");
		scrollCamera.AddComponent<Camera>();
		GameObject pages = Build.Prefab("subScreenManagerShop");
		ScreenManager pageScreens = pages.AddComponent<ScreenManager>();
		pageScreens._groupName = "subscreen1";
		pageScreens.defaultScreen = "ShopPlayerOptionScreen";
		pageScreens._GUIItmManagerArr = new[] { Upgrades(scrollCamera), Stadiums(scrollCamera) };
		MainScene.AddScreen(Shop(pages), 15);
		DailyBonus();
	}

	/// <summary>
	/// The shop: the two tabs, more coins, back, and the coins (TextManager, isShopScreenText).
	/// </summary>
	static GameObject Shop(GameObject pages)
	{
		ShopScreenGUIItemsManager screen = Build.Screen<ShopScreenGUIItemsManager>("ShopScreen");
		GameObject root = screen.gameObject;
		Build.Label(root, "Title", "Shop");
		Build.Button(root, "ShopPlayerButton");
		Build.Button(root, "ShopStadiumButton");
		screen.moreCoinButton = Build.Button(root, "shopmoreCoin").gameObject;
		Build.Button(root, "ShopBackButton");
		MenuScreens.CoinLabel(root);
		screen._SubscreenManagerPrefab = pages;
		screen.SubScreenPrefab = MainScene.popUpManager;
		screen.objectPrefabArray = new[] { Build.Prefab("bg1"), Build.Prefab("bg2") };
		return root;
	}

	/// <summary>
	/// The upgrade page: a buy button, a five-segment bar (a lit segment shows "#") and the next
	/// price (TextManager, isShopPlayerScreenText) for each of power, speed and stamina, and the
	/// player's picture.
	/// </summary>
	static GameObject Upgrades(GameObject scrollCamera)
	{
		ShopPlayerScrollGUIItemManager page = Build.Screen<ShopPlayerScrollGUIItemManager>("ShopPlayerOptionScreen");
		GameObject root = page.gameObject;
		page._scrollCameraPrefab = scrollCamera;
		page.SubScreenPrefab = MainScene.popUpManager;
		page.playerPic = Build.Picture(root, "PlayerPic");
		TextManager prices = root.AddComponent<TextManager>();
		prices.isShopPlayerScreenText = true;
		prices.text = new GameObject[3];
		string[] stats = { "power", "speed", "stamina" };
		GameObject[][] bars = new GameObject[3][];
		for (int i = 0; i < stats.Length; i++)
		{
			GUIItemButton buy = Build.Button(root, stats[i] + "BuyButton");
			prices.text[i] = Build.Label(buy.gameObject, stats[i] + "CoinText").gameObject;
			bars[i] = new GameObject[5];
			for (int level = 0; level < 5; level++)
			{
				bars[i][level] = Build.Label(root, stats[i] + "Bar" + (level + 1), "#").gameObject;
			}
		}
		page.powerCoinText = prices.text[0];
		page.speedCoinText = prices.text[1];
		page.staminaCoinText = prices.text[2];
		page.ShopPlayerPower = bars[0];
		page.ShopPlayerSpeed = bars[1];
		page.ShopPlayerStamina = bars[2];
		return root;
	}

	/// <summary>
	/// The stadium page. Its fields cross over as the class says: the BuyButtonStadium2 field is the
	/// "BuyButtonStadium1" item (West Side Court, with "SelectStadium2"), BuyButtonStadium3 the
	/// "BuyButtonStadium2" item (Staples Arena, with "SelectStadium3").
	/// </summary>
	static GameObject Stadiums(GameObject scrollCamera)
	{
		shopStadiumScrollGUIItemsManager page = Build.Screen<shopStadiumScrollGUIItemsManager>("ShopStadiumOptionsScreen");
		GameObject root = page.gameObject;
		page._scrollCameraPrefab = scrollCamera;
		page.SubScreenPrefab = MainScene.popUpManager;
		page._stadium1txt = Build.Label(root, "WestSideCourtText");
		page._stadium2txt = Build.Label(root, "StaplesArenaText");
		GUIItemButton buyWestSide = Build.Button(root, "BuyButtonStadium1");
		page.buyButtonText1 = Build.Label(buyWestSide.gameObject, "Price", "10000").gameObject;
		GUIItemButton buyStaples = Build.Button(root, "BuyButtonStadium2");
		page.buyButtonText2 = Build.Label(buyStaples.gameObject, "Price", "20000").gameObject;
		page.BuyButtonStadium2 = buyWestSide.gameObject;
		page.BuyButtonStadium3 = buyStaples.gameObject;
		page._sGUIItemButtonSelectStadium2 = Build.Button(root, "SelectStadium2");
		Build.Label(page._sGUIItemButtonSelectStadium2.gameObject, "SelectWestSideCourt", "Select");
		page._sGUIItemButtonSelectStadium3 = Build.Button(root, "SelectStadium3");
		Build.Label(page._sGUIItemButtonSelectStadium3.gameObject, "SelectStaplesArena", "Select");
		page.selectButtonStadium2 = page._sGUIItemButtonSelectStadium2.gameObject;
		page.selectButtonStadium3 = page._sGUIItemButtonSelectStadium3.gameObject;
		page.selectNormalTexture = Build.Blank("select");
		page.selectHoverTexture = Build.Blank("selectHover");
		page.selectPressTexture = Build.Blank("selectPress");
		page.selectedNormalTexture = Build.Blank("selected");
		page.selectedHoverTexture = Build.Blank("selectedHover");
		page.selectedPressTexture = Build.Blank("selectedPress");
		return root;
	}

	/// <summary>
	/// The daily bonus: its screen manager in the scene, a UI camera, and the nine boxes' values.
	/// </summary>
	static void DailyBonus()
	{
		GameObject managerObj = Build.Root("DailyBonusScreenManager");
		ScreenManager bonusScreens = managerObj.AddComponent<ScreenManager>();
		bonusScreens._GUIItmManagerArr = new[] { BonusScreen() };
		GameObject uiCamera = Build.Root("UICamera");
		DailyBonusHandler bonus = MainScene.bonus;
		bonus.DailyBonusScreenManager = bonusScreens;
		bonus.UICam = uiCamera.AddComponent<Camera>();
		bonus._arr = new[] { 50, 100, 150, 200, 250, 300, 400, 500, 1000 };
		Build.Activate(managerObj, uiCamera);
	}

	/// <summary>
	/// Nine pulsing boxes, each with its hidden value, and a close button.
	/// </summary>
	static GameObject BonusScreen()
	{
		BonusScreenGUIItemsManager screen = Build.Screen<BonusScreenGUIItemsManager>("BonusUIButtonScreen4");
		GameObject root = screen.gameObject;
		Build.Label(root, "Title", "Daily bonus: pick a box");
		screen._bonusButtons = new System.Collections.Generic.List<Transform>();
		screen._bonusValues = new System.Collections.Generic.List<Transform>();
		screen._bonusValueText = new GUIItemText[9];
		for (int i = 0; i < 9; i++)
		{
			GUIItemButton box = Build.Button(root, "Bonus" + (i + 1) + "Button");
			box.gameObject.AddComponent<Zooming>();
			screen._bonusButtons.Add(box.transform);
			Text value = Build.Label(root, "Bonus" + (i + 1) + "Value");
			screen._bonusValues.Add(value.transform);
			screen._bonusValueText[i] = value.GetComponent<GUIItemText>();
		}
		Build.Button(root, "CloseButton");
		GameObject sparkle = Build.Prefab("BonusParticle");
		sparkle.AddComponent<ParticleSystem>();
		sparkle.AddComponent<CFX_AutoDestructShuriken>();
		screen.particleEffect = sparkle;
		return root;
	}
}
