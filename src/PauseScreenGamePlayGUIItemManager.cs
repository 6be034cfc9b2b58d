/*
 * Runs the in-game pause menu: resume, give up, rematch, a coin shop entry and three stamina
 * purchases paid in coins. Awake and Start adapt the buy labels and the more-coin button to the
 * build type and request ads, while OnSelectedEvent handles settled presses. Shop, not-enough-coin
 * and stamina popups open as sub-screens from SubScreenPrefab, whose ScreenManager calls back into
 * delegateFunction. That callback either forwards a purchase to gameManager.InAppCalling or closes
 * the sub-screen and restores the mainManager group. Both handlers end by calling
 * DataFromDevice(false).
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScreenGamePlayGUIItemManager : GUIItemsManager
{
	/// <summary>
	/// Holds the amount needed to bring stamina up to exactly 100 when a purchase would overshoot.
	/// </summary>
	private float staminaIncrementValue;
	
	public GameObject SubScreenPrefab;
    private ScreenManager _subScreenManager;
	public GameObject tempObj;
	public Text _coinText;
	public GameObject moreCoinButton;
	public GameObject buyButtonText1;
	public GameObject buyButtonText2;
	public GameObject buyButtonText3;
	private bool mbFullAds;
    /// <summary>
    /// Assigned in Start, so it refers to the most recently started pause menu.
    /// </summary>
    public static PauseScreenGamePlayGUIItemManager _Instance;
	public string _StaminaIncreased;
	private bool isAdHeadRemoved = false;
	void Awake () {
		if(transform.name == "PauseScreenGamePlay(Clone)") {
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2", null);
			ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "Pause", null);
		}
		// For any build type other than the four listed, all three buy labels read GET; the three
		// label fields must be assigned, since this runs in Awake.
		if(ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.Free && ExternalInterfaceHandler.Instance.BuildType != 
			eEXTERNAL_Build_Type.Premium && ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.CustomWithIAP && ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.FreeWithAlphonso) {
			buyButtonText1.GetComponent<Text>().text = "GET";
			buyButtonText2.GetComponent<Text>().text = "GET";
			buyButtonText3.GetComponent<Text>().text = "GET";
		}
	}
	void Start ()
	{
		isAdHeadRemoved = false;
	    Init();
        _Instance = this;
		CustomConditions ();
		gameManager.instance.OnShowBannerAds (true, true);
		scoreManager.instance.DisableBreakPointPopUP();
	}	

	/// <summary>
	/// Free, Premium and CustomWithIAP show the more-coin button; Custom, CustomWithQuit and
	/// FreeWithOutIAP hide it; any other build type leaves it as the prefab set it.
	/// </summary>
	void CustomConditions() {
		switch(ExternalInterfaceHandler.Instance.BuildType) {
			case eEXTERNAL_Build_Type.Free:
				moreCoinButton.SetActive(true);
				break;
			case eEXTERNAL_Build_Type.Premium:
				moreCoinButton.SetActive(true);
				break;
			case eEXTERNAL_Build_Type.Custom:
				moreCoinButton.SetActive(false);
				break;
			case eEXTERNAL_Build_Type.CustomWithQuit:
				moreCoinButton.SetActive(false);
				break;
			case eEXTERNAL_Build_Type.CustomWithIAP:
				moreCoinButton.SetActive(true);
				break;
			case eEXTERNAL_Build_Type.FreeWithOutIAP:
				moreCoinButton.SetActive(false);
				break;
		}
	}

	/// <summary>
	/// Callback for every sub-screen opened here; a null item is handled like BackButtonBuyCoin,
	/// closing the sub-screen and restoring the mainManager group and the scroll camera.
	/// </summary>
	public void delegateFunction(GUIItem item)
	{		
		if (item == null) {
            string[] persistantGroups=new string[1];
            persistantGroups[0]="mainManager";
            GameObject ScreenManManager=GameObject.Find("ScreenManagerHandler");
            if(ScreenManManager!=null) {
                ScreenManManager.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(persistantGroups);
            }
            SoundManager.instance.NormalButtonSoundEvent();
            _subScreenManager.closeScreenManager();
            _subScreenManager.subScreenDelegate = null;
            if(gameManager.instance.scrollCam!=null) {
                gameManager.instance.scrollCam.SetActive(true);
            }
		} else if(item.name=="BuyButton2000Coin") {
			// Indices 1 to 5 follow the five coin packs in order of size and 6 the rate button;
			// what each index does is decided inside InAppCalling.
			gameManager.instance.InAppCalling(1);
		} else if(item.name=="BuyButton5000Coin") {
			gameManager.instance.InAppCalling(2);
		} else if(item.name=="BuyButton12000Coin") {
			gameManager.instance.InAppCalling(3);
		} else if(item.name=="BuyButton25000Coin") {
			gameManager.instance.InAppCalling(4);
		} else if(item.name=="BuyButton60000Coin") {
			gameManager.instance.InAppCalling(5);
		} else if(item.name=="RateAppButton") {
			gameManager.instance.InAppCalling(6);
		} else if(item.name=="BackButtonBuyCoin") {
    		string[] persistantGroups=new string[1];
    		persistantGroups[0]="mainManager";
    		GameObject ScreenManManager=GameObject.Find("ScreenManagerHandler");
    		if(ScreenManManager!=null) {
    			ScreenManManager.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(persistantGroups);
    		}
    		SoundManager.instance.NormalButtonSoundEvent();
            _subScreenManager.closeScreenManager();
            _subScreenManager.subScreenDelegate = null;
    		if(gameManager.instance.scrollCam!=null) {
    			gameManager.instance.scrollCam.SetActive(true);
    		}
		} else if(item.name=="BackButtonNoCoin") {
    		string[] persistantGroups=new string[1];
    		persistantGroups[0]="mainManager";
    		GameObject ScreenManManager=GameObject.Find("ScreenManagerHandler");
    		if(ScreenManManager!=null) {
    			ScreenManManager.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(persistantGroups);
    		}
    		SoundManager.instance.NormalButtonSoundEvent();
            _subScreenManager.closeScreenManager();
            _subScreenManager.subScreenDelegate = null;
		}

		// Runs after every branch, including the purchase calls and unmatched names, so
		// scoreUpdation and DataFromDevice(false) follow whatever was pressed.
		TextManager.instance.scoreUpdation();
		dataStorageInDeviceManager.instance.DataFromDevice (false);
	}

	public override void OnSelectedEvent(GUIItem item)
	{
        // Presses are ignored until meState reaches Settled.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "giveupButtonGame")
			{
				_screenManager.RemoveAllPersistantGameObjects();
				SoundManager.instance.NormalButtonSoundEvent();
				// Persistent objects are cleared and the CameraUi-tagged object destroyed before
				// the loading screen is requested.
				Destroy (GameObject.FindGameObjectWithTag("CameraUi"));
	            // Give up and rematch both go through LoadingEvlatecScreen, with userdata set
	            // before LoadScreen.
	            _screenManager.userdata = "HomeScreenButton";
	            _screenManager.LoadScreen("LoadingEvlatecScreen");
			}
			else if(item.name=="resumeButtonGame") {
				SoundManager.instance.NormalButtonSoundEvent();
        		_screenManager.LoadScreen("GameAreaScreen");
                gameManager.instance.gameState = gameManager.State.resumeState;
			}
			else if(item.name=="rematchButtonGame") {
				_screenManager.RemoveAllPersistantGameObjects();
				SoundManager.instance.NormalButtonSoundEvent();
				// Here rematchState is applied after LoadScreen, and mbFullAds is set so a
				// full-screen ad follows the exit animation; give up and resume leave it false.
				Destroy(AIManager.instance.ai);
				_screenManager.userdata = "GameAreaScreen";
				_screenManager.LoadScreen("LoadingEvlatecScreen");
				gameManager.instance.gameStateFunction(gameManager.State.rematchState);
				mbFullAds = true;
			}
			else if (item.name == "moreCoinButton") {
				// Opens the NotEnoughCoin sub-screen directly, with no coin check; its buttons
				// come back through delegateFunction.
				string subScreenName = "NotEnoughCoin";
				tempObj = Instantiate (SubScreenPrefab) as GameObject;
				_subScreenManager = tempObj.GetComponent<ScreenManager> ();
				_subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction (delegateFunction);
				_subScreenManager.defaultScreen = subScreenName;
            }
			
			else if (item.name=="fiftystaminaButton") {    
				// Costs 2000 coins; a balance of exactly 2000 is enough.
				if (gameManager.instance.TotalCoin >= 2000) {
					// Playerstamina / 100 + 0.5 > 1 means stamina above 50, so the gain is capped
					// at 100: from 70 it adds 30, from 40 it adds 50 to reach 90, and at exactly
					// 50 the test is false and +50 gives 100.
					if ((playerControlScript.instance.Playerstamina / 100 + 0.5f) > 1) {
						staminaIncrementValue = 100 - playerControlScript.instance.Playerstamina;
						playerControlScript.instance.Playerstamina = playerControlScript.instance.Playerstamina + staminaIncrementValue;
					}else{
						playerControlScript.instance.Playerstamina = playerControlScript.instance.Playerstamina + 50;
					}
					gameManager.instance.TotalCoin = gameManager.instance.TotalCoin - 2000;
					TextManager.instance.scoreUpdation();
					// Counts pause-menu stamina purchases, one per press whatever the capped
					// amount.
					gameManager.instance.NoofStaminaBuyPause++;
					StraminaIncreasePopup ("50");
				}else{
					// Both paths open the same NotEnoughCoin sub-screen; only Free, Premium and
					// CustomWithIAP builds also send the shop-redirect analytics event.
					if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Free || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithIAP) {
						string subScreenName = "NotEnoughCoin";
						ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Redirect_ShopRedirect_StaminaPurchase", null);
						tempObj = Instantiate (SubScreenPrefab) as GameObject;
						_subScreenManager = tempObj.GetComponent<ScreenManager> ();
						_subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction (delegateFunction);
						_subScreenManager.defaultScreen = subScreenName;
					}
					else {
						string subScreenName = "NotEnoughCoin";
						tempObj = Instantiate (SubScreenPrefab) as GameObject;
						_subScreenManager = tempObj.GetComponent<ScreenManager> ();
						_subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction (delegateFunction);
						_subScreenManager.defaultScreen = subScreenName;
					}
				}
            }
			else if (item.name=="twentyfivestaminaButton") {    
				// Same pattern as the 50 pack at 1250 coins: above 75 stamina the gain is capped,
				// so 90 gains 10 to reach 100, while 75 gains the full 25.
				if (gameManager.instance.TotalCoin >= 1250) {
					if ((playerControlScript.instance.Playerstamina / 100 + 0.25f) > 1) {
						staminaIncrementValue = 100 - playerControlScript.instance.Playerstamina;
						playerControlScript.instance.Playerstamina = playerControlScript.instance.Playerstamina + staminaIncrementValue;
					}else{
						playerControlScript.instance.Playerstamina = playerControlScript.instance.Playerstamina + 25;
					}
					gameManager.instance.TotalCoin = gameManager.instance.TotalCoin - 1250;
					TextManager.instance.scoreUpdation();
					gameManager.instance.NoofStaminaBuyPause++;
					StraminaIncreasePopup ("25");
				}else{
					if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Free || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithIAP) {
						string subScreenName = "NotEnoughCoin";
						ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Redirect_ShopRedirect_StaminaPurchase", null);
						tempObj = Instantiate (SubScreenPrefab) as GameObject;
						_subScreenManager = tempObj.GetComponent<ScreenManager> ();
						_subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction (delegateFunction);
						_subScreenManager.defaultScreen = subScreenName;
					}
					else {
						string subScreenName = "NotEnoughCoin";
						tempObj = Instantiate (SubScreenPrefab) as GameObject;
						_subScreenManager = tempObj.GetComponent<ScreenManager> ();
						_subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction (delegateFunction);
						_subScreenManager.defaultScreen = subScreenName;
					}
				}
            }
			else if (item.name=="tenstaminaButton") {    
				// 500 coins for 10 stamina; above 90 it caps, so 95 gains 5 while 90 gains the
				// full 10.
				if (gameManager.instance.TotalCoin >= 500) {
					if ((playerControlScript.instance.Playerstamina / 100 + 0.1f) > 1) {
						staminaIncrementValue = 100 - playerControlScript.instance.Playerstamina;
						playerControlScript.instance.Playerstamina = playerControlScript.instance.Playerstamina + staminaIncrementValue;
					}else{
						playerControlScript.instance.Playerstamina = playerControlScript.instance.Playerstamina + 10;
					}
					gameManager.instance.TotalCoin = gameManager.instance.TotalCoin - 500;
					TextManager.instance.scoreUpdation();
					gameManager.instance.NoofStaminaBuyPause++;
					StraminaIncreasePopup ("10");
				}else{
					if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Free || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithIAP) {
						string subScreenName = "NotEnoughCoin";
						ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Redirect_ShopRedirect_StaminaPurchase", null);
						tempObj = Instantiate (SubScreenPrefab) as GameObject;
						_subScreenManager = tempObj.GetComponent<ScreenManager> ();
						_subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction (delegateFunction);
						_subScreenManager.defaultScreen = subScreenName;
					}
					else {
						string subScreenName = "NotEnoughCoin";
						tempObj = Instantiate (SubScreenPrefab) as GameObject;
						_subScreenManager = tempObj.GetComponent<ScreenManager> ();
						_subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction (delegateFunction);
						_subScreenManager.defaultScreen = subScreenName;
					}
				}
            }
			// Runs for every settled press, after any purchase or sub-screen has been set up.
			dataStorageInDeviceManager.instance.DataFromDevice (false);
			RemoveAdHead ();
		}
	}
	
	/// <summary>
	/// Back acts like resume and, unlike OnSelectedEvent, does not check meState.
	/// </summary>
	public override void OnBackButton()
	{
		SoundManager.instance.NormalButtonSoundEvent();
		_screenManager.LoadScreen("GameAreaScreen");
        gameManager.instance.gameState = gameManager.State.resumeState;
		RemoveAdHead ();
	}

	public override void OnEntryAnimationCompleted()
	{
		// Fills the coin label from TotalCoin once the entry animation finishes.
		_coinText.text = gameManager.instance.TotalCoin.ToString ();
	}

	public override void OnExitAnimationCompleted()
	{
		// The full-screen ad is requested only when rematch set mbFullAds.
		RemoveAdHead ();
		if (mbFullAds)
			gameManager.instance.OnShowFullAds (true, 2);
	}


	/// <summary>
	/// Sets a one-shot flag that Start resets; every later call returns at the guard.
	/// </summary>
	void RemoveAdHead() {
		if(isAdHeadRemoved) {
			return;
		}
		isAdHeadRemoved=true;
	}

	/// <summary>
	/// Stores the gained amount as text in _StaminaIncreased, then opens StraminaPopupScreen as a
	/// sub-screen whose presses return through delegateFunction; each call instantiates a new
	/// prefab copy and replaces tempObj and _subScreenManager.
	/// </summary>
	public void StraminaIncreasePopup(string Stamina){
		_StaminaIncreased = Stamina;
		 string subScreenName = "StraminaPopupScreen";
		tempObj = Instantiate (SubScreenPrefab) as GameObject;
		_subScreenManager = tempObj.GetComponent<ScreenManager> ();
		_subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction (delegateFunction);
		_subScreenManager.defaultScreen = subScreenName;
	}
}
