/*
 * Runs the player upgrade shop for three stats: power, speed and stamina. Each stat has a level
 * from 0 to 5 kept in gameManager.instance, and each level has a row of five pips. Start paints
 * the pips, caches the next-level costs from buyCoinReq and disables a stat's buy tab once it is
 * maxed. OnSelectedEvent either spends coins to raise a level or opens a "NotEnoughCoin" sub
 * screen from SubScreenPrefab. That sub screen reports its buttons back to delegateFunction, which
 * closes it or starts an in-app purchase. The opening code and delegateFunction share
 * _subScreenManager and tempObj, so a close only works after a sub screen has been opened.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPlayerScrollGUIItemManager : ScrollAndPaging
{
	/// <summary>
	/// Assigned in Start to the instance that started most recently, and null before that.
	/// </summary>
	public static  ShopPlayerScrollGUIItemManager _instance;

	public GameObject SubScreenPrefab;
	public ScreenManager  _subScreenManager;
	public GameObject tempObj;

	/// <summary>
	/// Each of the three pip arrays must hold at least five entries, because Start indexes pips 0
	/// to 4.
	/// </summary>
	public GameObject[] ShopPlayerPower;

	public GameObject[] ShopPlayerSpeed;

	public GameObject[] ShopPlayerStamina;

	public GameObject playerPic;
	/// <summary>
	/// k, l and m hold the power, speed and stamina levels read in Start. i serves as the loop
	/// counter there and as the level being bought in OnSelectedEvent.
	/// </summary>
	int i,k,l,m;
	int j;
	public GameObject NoCoins;
	public GameObject PowerAddedScreen;
	/// <summary>
	/// PopUpTitle and EarnedPower are filled by PowerUpdation before it opens its sub screen.
	/// </summary>
	public string PopUpTitle;
	public int EarnedPower;
    public GameObject powerCoinText;
    public GameObject speedCoinText;
    public GameObject staminaCoinText;
	GameObject tObj;

	void Awake()
	{
		// Sends the "PlayerUpgrade" screen analytics event each time this object is created.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen,"PlayerUpgrade");
	}
	void Start () 
	{
		InitScroll();
		_instance = this;
		gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");

		// Example: k = 3 turns on power pips 0 to 2 and turns off pips 3 and 4. Levels must lie
		// between 0 and 5, or the loops index outside the five pips.
		k = gameManager.instance.shopPlayerPowerBarValue;
		l = gameManager.instance.ShopPlayerSpeedBarValue;
		m = gameManager.instance.ShopPlayerStaminaBarValue;
			for (i = 0; i < k ; i++) {
				ShopPlayerPower [i].SetActive (true);

			}
			for (i = k ; i < 5 ; i++) {
				ShopPlayerPower [i].SetActive (false);

			}
			for (i = 0; i < l ; i++) {
				ShopPlayerSpeed [i].SetActive (true);

			}
			for (i = l ; i < 5 ; i++) {
				ShopPlayerSpeed [i].SetActive (false);

			}
			for (i = 0; i < m ; i++) {
				ShopPlayerStamina [i].SetActive (true);

			}
			for (i = m ; i < 5 ; i++) {
				ShopPlayerStamina [i].SetActive (false);

			}
			// The cost of the next level is buyCoinReq[level]. All three costs are refreshed only
			// while every stat is below 5, so if k = 5 the speed and stamina costs keep their
			// earlier values.
			if (k<= 4 && l <= 4 && m <= 4)
			{
				gameManager.instance.shopPlayerCoinReq = gameManager.instance.buyCoinReq[k];
				gameManager.instance.shopSpeedCoinReq = gameManager.instance.buyCoinReq[l];
				gameManager.instance.shopStaminaCoinReq = gameManager.instance.buyCoinReq[m];
			}

		playerPic.GetComponent<Image>().sprite = gameManager.instance.profilePlayerPic[gameManager.instance.PlayerProfilePicIndex];

        // The tabs are registered in power, speed, stamina order, and indices 0, 1 and 2 are used
        // below in that same order.
        setAsTabButton("powerBuyButton");
        setAsTabButton("speedBuyButton");
        setAsTabButton("staminaBuyButton");

		// A level of 5 is the maximum, so that stat's buy tab is disabled and its cost text is
		// hidden.
		if (k == 5) {
			setTabButtonActive(0, false);
            powerCoinText.SetActive(false);
		}
		if (l == 5) {
			setTabButtonActive(1, false);
            speedCoinText.SetActive(false);
        }
		if (m == 5) {
			setTabButtonActive(2, false);
            staminaCoinText.SetActive(false);
        }
    }

	public override void OnSelectedEvent( GUIItem item  )
	{
		// Input is ignored until the manager is settled.
		if( this.meState == eGUI_ITEMS_MANAGER_STATE.Settled )
		{
			
			Debug.Log("----- In Derived class event handle : "+item.name);

			if(item.name == "powerBuyButton")
			{
				// The current level is both the index of the pip to light and the index of the
				// price. Example: at level 2 with coins ≥ buyCoinReq[2], the level becomes 3, pip
				// 2 lights up, buyCoinReq[2] is subtracted and the next cost becomes
				// buyCoinReq[3].
				i = gameManager.instance.shopPlayerPowerBarValue;
					if (gameManager.instance.shopPlayerPowerBarValue <= 4) {
						if (gameManager.instance.TotalCoin >= gameManager.instance.buyCoinReq [i]) {
							gameManager.instance.shopPlayerPowerBarValue++;
							ShopPlayerPower [i].SetActive (true);
						// The event label uses the new level times two; for example, level 3 gives
						// "Upgrades_Power_Power6X".
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Upgrades_Power_Power"+ (gameManager.instance.shopPlayerPowerBarValue * 2).ToString()+"X");
                        gameManager.instance.TotalCoin -= gameManager.instance.buyCoinReq [i];
							// No next cost is looked up at level 5, because buyCoinReq is only
							// read for levels 0 to 4 here.
							if (gameManager.instance.shopPlayerPowerBarValue <= 4) {
                                gameManager.instance.shopPlayerCoinReq = gameManager.instance.buyCoinReq [gameManager.instance.shopPlayerPowerBarValue];
							}
							// Refreshes the coin display after the coins are spent.
							TextManager.instance.scoreUpdation ();
						} else {

						// Without enough coins, both branches hide the scroll camera and open the
						// "NotEnoughCoin" sub screen; only the other build types also log a
						// redirect event.
						if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithQuit || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithOutIAP) {
							gameManager.instance.scrollCam = GameObject.Find ("ScrollCamera(Clone)");
							gameManager.instance.scrollCam.SetActive (false);

							string templScreenID = "NotEnoughCoin";
							// Each opening overwrites tempObj and _subScreenManager, so
							// delegateFunction always closes the sub screen opened last.
							tempObj = (GameObject)Instantiate (SubScreenPrefab);
							_subScreenManager = tempObj.GetComponent<ScreenManager> ();
							_subScreenManager.subScreenDelegate = delegateFunction;
							_subScreenManager.defaultScreen = templScreenID;
						}
							else
							{
							ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Redirect_ShopRedirect_PowerPurchase");
							gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
							gameManager.instance.scrollCam.SetActive(false);

							string templScreenID = "NotEnoughCoin";
							tempObj = (GameObject)Instantiate(SubScreenPrefab);
							_subScreenManager = tempObj.GetComponent<ScreenManager>();
							_subScreenManager.subScreenDelegate = delegateFunction;
							_subScreenManager.defaultScreen = templScreenID;

							}
					}
			}
			}else if(item.name == "speedBuyButton")
			{
			
				// Works like the power branch above, using the speed level, the speed pips and
				// shopSpeedCoinReq.
				i = gameManager.instance.ShopPlayerSpeedBarValue;
				if (gameManager.instance.ShopPlayerSpeedBarValue <= 4) {
					if (gameManager.instance.TotalCoin >= gameManager.instance.buyCoinReq [i]) {
						gameManager.instance.ShopPlayerSpeedBarValue++;
						ShopPlayerSpeed [i].SetActive (true);
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Upgrades_Speed_Speed"+ (gameManager.instance.ShopPlayerSpeedBarValue * 2).ToString()+"X");
					gameManager.instance.TotalCoin -= gameManager.instance.buyCoinReq [i];
						if (gameManager.instance.ShopPlayerSpeedBarValue <= 4) {
							gameManager.instance.shopSpeedCoinReq = gameManager.instance.buyCoinReq [gameManager.instance.ShopPlayerSpeedBarValue];
						}
						TextManager.instance.scoreUpdation ();
					} else {

					if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithQuit || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithOutIAP) {
						gameManager.instance.scrollCam = GameObject.Find ("ScrollCamera(Clone)");
						gameManager.instance.scrollCam.SetActive (false);


						string templScreenID = "NotEnoughCoin";
						tempObj = (GameObject)Instantiate (SubScreenPrefab);
						_subScreenManager = tempObj.GetComponent<ScreenManager> ();
						_subScreenManager.subScreenDelegate = delegateFunction;
						_subScreenManager.defaultScreen = templScreenID;
					}
						else
						{
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Redirect_ShopRedirect_SpeedPurchase");
						gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
						gameManager.instance.scrollCam.SetActive(false);

						string templScreenID = "NotEnoughCoin";
						tempObj = (GameObject)Instantiate(SubScreenPrefab);
						_subScreenManager = tempObj.GetComponent<ScreenManager>();
						_subScreenManager.subScreenDelegate = delegateFunction;
						_subScreenManager.defaultScreen = templScreenID;

						}
					}
			}



			}else if(item.name == "staminaBuyButton")
			{
				
				// Works like the power branch above, using the stamina level, the stamina pips and
				// shopStaminaCoinReq.
				i = gameManager.instance.ShopPlayerStaminaBarValue;
				if (gameManager.instance.ShopPlayerStaminaBarValue <= 4) {
					if (gameManager.instance.TotalCoin >= gameManager.instance.buyCoinReq [i]) {
						gameManager.instance.ShopPlayerStaminaBarValue++;
						ShopPlayerStamina [i].SetActive (true);
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Upgrades_Stamina_Stamina"+ (gameManager.instance.ShopPlayerStaminaBarValue * 2).ToString()+"X");
					gameManager.instance.TotalCoin -= gameManager.instance.buyCoinReq [i];
						if (gameManager.instance.ShopPlayerStaminaBarValue <= 4) {
							gameManager.instance.shopStaminaCoinReq = gameManager.instance.buyCoinReq [gameManager.instance.ShopPlayerStaminaBarValue];
						}
						TextManager.instance.scoreUpdation ();
						Rect savedRect;
						savedRect = new Rect(Screen.width/2,Screen.height/2,200,100);
					} else {

					if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithQuit || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithOutIAP) {
						gameManager.instance.scrollCam = GameObject.Find ("ScrollCamera(Clone)");
						gameManager.instance.scrollCam.SetActive (false);


						string templScreenID = "NotEnoughCoin";
						tempObj = (GameObject)Instantiate (SubScreenPrefab);
						_subScreenManager = tempObj.GetComponent<ScreenManager> ();
						_subScreenManager.subScreenDelegate = delegateFunction;
						_subScreenManager.defaultScreen = templScreenID;
					}
						else
						{
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Redirect_ShopRedirect_StaminaPurchase");
						gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
						gameManager.instance.scrollCam.SetActive(false);

						string templScreenID = "NotEnoughCoin";
						tempObj = (GameObject)Instantiate(SubScreenPrefab);
						_subScreenManager = tempObj.GetComponent<ScreenManager>();
						_subScreenManager.subScreenDelegate = delegateFunction;
						_subScreenManager.defaultScreen = templScreenID;
						}
					}
			}



			}

			// Runs after every settled selection, whether or not a purchase happened.
			dataStorageInDeviceManager.instance.DataFromDevice(false);

		}
	}
		/// <summary>
		/// Callback set on every sub screen this class opens. A null item means the sub screen is
		/// closing. The coin-pack buttons and the rate button are passed on to InAppCalling.
		/// </summary>
		public void  delegateFunction( GUIItem item  )
		{

			// Closing sequence: restore the "mainManager" and "subscreen1" screen manager groups,
			// close the sub screen, clear its delegate so it sends no further callbacks, then show
			// the scroll camera again.
			if( item == null) 
			{

			string[] activeScreenManagerGroupNames = new string[2];
			activeScreenManagerGroupNames[0]="mainManager";
			activeScreenManagerGroupNames[1]="subscreen1";
			tObj = GameObject.Find("ScreenManagerHandler");
			// The group switch is skipped when the scene has no object named
			// "ScreenManagerHandler".
			if (tObj != null)
			{
				ScreenManagerHandler screenManagerHandlerObj =  tObj.GetComponent<ScreenManagerHandler>() as ScreenManagerHandler;
				screenManagerHandlerObj.SetActiveScreenManagerGroup(activeScreenManagerGroupNames);
			}


				SoundManager.instance.NormalButtonSoundEvent();
				_subScreenManager.closeScreenManager();
				_subScreenManager.subScreenDelegate = null;
             // Unity's == null is also true for a destroyed object, so the camera is found by name
             // again in either case.
             if(gameManager.instance.scrollCam == null)
			 {
                gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
             }
                gameManager.instance.scrollCam.SetActive(true);

		} else if(item.name == "BuyButton2000Coin") {
			// The coin packs map to InAppCalling codes 1 to 5 in ascending pack size, and
			// RateAppButton maps to 6.
			gameManager.instance.InAppCalling (1);
		} else if(item.name == "BuyButton5000Coin") {
			gameManager.instance.InAppCalling (2);
		} else if(item.name == "BuyButton12000Coin") {
			gameManager.instance.InAppCalling (3);
		} else if(item.name == "BuyButton25000Coin") {
			gameManager.instance.InAppCalling (4);
		} else if(item.name == "BuyButton60000Coin") {
			gameManager.instance.InAppCalling (5);
		} else if (item.name == "RateAppButton") {
			gameManager.instance.InAppCalling(6);
		} else if (item.name == "BackButtonBuyCoin")
		{
			string[] activeScreenManagerGroupNames = new string[2];
			activeScreenManagerGroupNames[0]="mainManager";
			activeScreenManagerGroupNames[1]="subscreen1";
			tObj = GameObject.Find("ScreenManagerHandler");
			if (tObj != null)
			{
				ScreenManagerHandler screenManagerHandlerObj =  tObj.GetComponent<ScreenManagerHandler>() as ScreenManagerHandler;
				screenManagerHandlerObj.SetActiveScreenManagerGroup(activeScreenManagerGroupNames);
			}

			SoundManager.instance.NormalButtonSoundEvent();
			_subScreenManager.closeScreenManager();
			_subScreenManager.subScreenDelegate = null;
            if(gameManager.instance.scrollCam == null)
            {
                 gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
            }
                gameManager.instance.scrollCam.SetActive(true);
			
		}
		else if (item.name == "BackButtonNoCoin")
		{
			string[] activeScreenManagerGroupNames = new string[2];
			activeScreenManagerGroupNames[0]="mainManager";
			activeScreenManagerGroupNames[1]="subscreen1";
			tObj = GameObject.Find("ScreenManagerHandler");
			if (tObj != null)
			{
				ScreenManagerHandler screenManagerHandlerObj =  tObj.GetComponent<ScreenManagerHandler>() as ScreenManagerHandler;
				screenManagerHandlerObj.SetActiveScreenManagerGroup(activeScreenManagerGroupNames);
			}

			SoundManager.instance.NormalButtonSoundEvent();
			_subScreenManager.closeScreenManager();
			_subScreenManager.subScreenDelegate = null;
            if(gameManager.instance.scrollCam == null)
             {
                gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
             }
                 gameManager.instance.scrollCam.SetActive(true);
			
		}


		// Every callback, including a close, ends by refreshing the coin display and calling
		// DataFromDevice(false).
		TextManager.instance.scoreUpdation ();
		dataStorageInDeviceManager.instance.DataFromDevice(false);
		}
	/// <summary>
	/// Stores the popup title and count, then opens the "NotEnoughCoin_R" sub screen with the same
	/// delegate, so its close also goes through delegateFunction.
	/// </summary>
	public void PowerUpdation(string TitleText, int PowerCount)
	{
		PopUpTitle = TitleText;
		EarnedPower = PowerCount;

		// GameObject.Find only returns active objects, so the scroll camera must be active here,
		// or the next line fails.
		gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
		gameManager.instance.scrollCam.SetActive(false);
		
		string templScreenID = "NotEnoughCoin_R";  
		tempObj = (GameObject)Instantiate(SubScreenPrefab);
		_subScreenManager = tempObj.GetComponent<ScreenManager>();
		_subScreenManager.subScreenDelegate = delegateFunction;
		_subScreenManager.defaultScreen = templScreenID;
	}
	/// <summary>
	/// Keeps the base exit handling and adds a log line.
	/// </summary>
	public override void OnExitAnimationCompleted()
	{
		base.OnExitAnimationCompleted();
		Debug.Log("OnExitAnimationCompleted");
	}
}
