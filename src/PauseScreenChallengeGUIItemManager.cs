/*
 * Pause menu for challenge matches: it resumes the match, gives up, starts a rematch, or sells
 * stamina for coins. Coin and stamina pop-ups are new instances of SubScreenPrefab. Their
 * ScreenManager sends selections back through delegateFunction, which requests purchases, closes
 * the pop-up and gives input back to the "mainManager" group. Give-up and rematch both load
 * LoadingEvlatecScreen with a userdata string and set mbFullAds, so a full-screen ad is requested
 * once the exit animation completes. _Instance lets the stamina pop-up read _StaminaIncreased.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScreenChallengeGUIItemManager : GUIItemsManager
{
	/// <summary>
	/// The top-up that brings stamina to exactly 100 when a full pack would go over.
	/// </summary>
	float staminaIncrementValue;
	
	public GameObject SubScreenPrefab;

	/// <summary>
	/// Holds the manager of the latest pop-up opened; each new pop-up replaces it, and the close
	/// branches in delegateFunction need it set.
	/// </summary>
	ScreenManager _subScreenManager;
	public GameObject tempObj;

	public GameObject buyButtonText1, buyButtonText2, buyButtonText3;
	public Text _coinText;

	public GameObject moreCoinButton;

	/// <summary>
	/// Size of the last stamina pack bought, as text such as "25", read by the stamina pop-up.
	/// </summary>
	public string _StaminaIncreased;

	/// <summary>
	/// Set only by give-up and rematch; resume and the back button leave it false.
	/// </summary>
	bool mbFullAds;

	public static PauseScreenChallengeGUIItemManager _Instance;

    void Awake()
    {
        // Only the challenge pause clone requests the full-screen ad, marks background ads active
        // and logs the "Pause" analytics screen.
        if (transform.name == "PauseScreenChallenge(Clone)")
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2");
            ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "Pause");
        }

        // Any build type other than these four labels all three buy buttons "GET".
        if ((ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.Default) &&
           (ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.Premium) &&
           (ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.CustomWithIAP) &&
           (ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.FreeWithAlphonso))
        {
            buyButtonText1.GetComponent<Text>().text = "GET";
            buyButtonText2.GetComponent<Text>().text = "GET";
            buyButtonText3.GetComponent<Text>().text = "GET";
        }
    }


	bool isAdHeadRemoved;
	void Start()
	{

        CustomConditions();

		isAdHeadRemoved = false;
		Init();

		// Set in Start, so the stamina pop-up can reach this screen only after it has started.
		_Instance = this;

		gameManager.instance.OnShowBannerAds (true,true);

		scoreManager.instance.DisableBreakPointPopUP ();

		_coinText.text = gameManager.instance.TotalCoin.ToString ();
	}

    private void CustomConditions()
    {
        // Free, Premium and CustomWithIAP show the more-coin button, and Custom, CustomWithQuit
        // and FreeWithOutIAP hide it. Default and unlisted types such as FreeWithAlphonso leave it
        // as the prefab set it.
        switch (ExternalInterfaceHandler.Instance.BuildType)
        {
            case eEXTERNAL_Build_Type.Default:
                break;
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
	/// Receives each selection from an open pop-up's ScreenManager. A null item closes the pop-up
	/// the same way the coin-shop back button does. After any item, including purchase requests,
	/// the coin text is refreshed and the coin value is backed up.
	/// </summary>
	public void delegateFunction(GUIItem item)
	{	
		if(item==null)
		{
			string[] screenManagerGroup = new string[1];
			screenManagerGroup[0] = "mainManager";
			GameObject screenManagerObj = GameObject.Find("ScreenManagerHandler");
			if(screenManagerObj != null)
				screenManagerObj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(screenManagerGroup);
			
			SoundManager.instance.NormalButtonSoundEvent();
			
			// Clearing the delegate after closing stops later events from that manager reaching
			// this screen.
			_subScreenManager.closeScreenManager();
			_subScreenManager.subScreenDelegate = null;

			// The null case and BackButtonBuyCoin turn the scroll camera back on; BackButtonNoCoin
			// leaves it as it is.
			if(gameManager.instance.scrollCam != null)
			{
				gameManager.instance.scrollCam.SetActive(true);
			}
		}

		else if(item.name == "BuyButton2000Coin")
		{
			//To Get 2000 Coins
            
			gameManager.instance.InAppCalling(1);
		}
		else if(item.name == "BuyButton5000Coin")
		{
			//To Get 5000 Coins
			gameManager.instance.InAppCalling(2);
		}
		else if(item.name == "BuyButton12000Coin")
		{
			//To Get 12000 Coins
			gameManager.instance.InAppCalling(3);
		}
		else if(item.name == "BuyButton25000Coin")
		{
			//To Get 25000 Coins
			gameManager.instance.InAppCalling(4);
		}
		else if(item.name == "BuyButton60000Coin")
		{
			//To Get 60000 Coins
			gameManager.instance.InAppCalling(5);
		}

		else if(item.name == "RateAppButton")
		{
			//To Get RateApp
			gameManager.instance.InAppCalling(6);
		}
		else if(item.name == "BackButtonBuyCoin")
		{

			// Same close steps as the null-item case.
			string[] screenManagerGroup = new string[1];
			screenManagerGroup[0] = "mainManager";
			GameObject screenManagerObj = GameObject.Find("ScreenManagerHandler");
			if(screenManagerObj != null)
				screenManagerObj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(screenManagerGroup);
			
			SoundManager.instance.NormalButtonSoundEvent();
			
			_subScreenManager.closeScreenManager();
			_subScreenManager.subScreenDelegate = null;

			if(gameManager.instance.scrollCam != null)
			{
				gameManager.instance.scrollCam.SetActive(true);
			}
		}

		else if(item.name == "BackButtonNoCoin")
		{

			// Same close steps, but without turning the scroll camera back on.
			string[] screenManagerGroup = new string[1];
			screenManagerGroup[0] = "mainManager";
			GameObject screenManagerObj = GameObject.Find("ScreenManagerHandler");
			if(screenManagerObj != null)
				screenManagerObj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(screenManagerGroup);
			
			SoundManager.instance.NormalButtonSoundEvent();
			
			_subScreenManager.closeScreenManager();
			_subScreenManager.subScreenDelegate = null;
		}

		TextManager.instance.scoreUpdation();//to update coin
        dataStorageInDeviceManager.instance.DataFromDevice(false);//for back up of coin value

	}

    public override void OnSelectedEvent(GUIItem item)
    {
        #region snip

        // Selections made before the manager has settled are ignored, and the saving step at the
        // end is skipped too.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {

            if (item.name == "giveupButtonChallenge")
            {
                // Persistent objects and the CameraUi object are removed before the loading screen
                // loads. Its "HomeScreenButton" path sets the give-up state and returns home after
                // half a second.
                _screenManager.RemoveAllPersistantGameObjects();
                SoundManager.instance.NormalButtonSoundEvent();
                Destroy(GameObject.FindGameObjectWithTag("CameraUi"));
                _screenManager.userdata = "HomeScreenButton";
                _screenManager.LoadScreen("LoadingEvlatecScreen");
				mbFullAds = true;
            }

            else if (item.name == "resumeButtonChallenge")
            {
                SoundManager.instance.NormalButtonSoundEvent();
                _screenManager.LoadScreen("GameAreaScreenChallenge");
                // Resume sets gameState directly, not through gameStateFunction.
                gameManager.instance.gameState = gameManager.State.resumeState;
            }

            else if (item.name == "rematchButtonChallenge")
            {
                // Scores are zeroed and the ball destroyed before the reload. The loading screen
                // starts no mode for "GameAreaScreenChallenge", and a tap there loads
                // PlayerVsAIScreen.
                ResetScoreValues();
                _screenManager.RemoveAllPersistantGameObjects();
                SoundManager.instance.NormalButtonSoundEvent();

                Destroy(ballGenerator.instance.ball.gameObject);
                _screenManager.userdata = "GameAreaScreenChallenge";
                _screenManager.LoadScreen("LoadingEvlatecScreen");
                gameManager.instance.gameStateFunction( gameManager.State.rematchState);
				mbFullAds = true;
				
            }
            
            else if (item.name == "moreCoinButtonChallenge")
            {
                string screenName = "NotEnoughCoin";
                // Fields set right after Instantiate are in place before the new object's Start
                // runs, though its Awake has already run.
                tempObj = Instantiate(SubScreenPrefab);
                _subScreenManager = tempObj.GetComponent<ScreenManager>();
                _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);
                _subScreenManager.defaultScreen = screenName;
            }

            else if (item.name == "fiftystaminaButtonChallenge")
            {
                // Packs cost 2000 coins for 50 stamina, 1250 for 25 and 500 for 10. Without enough
                // coins the NotEnoughCoin pop-up opens instead.
                if (gameManager.instance.TotalCoin >= 2000)
                {
                    // Adds the full 50 only while stamina is 50 or less. For example, stamina 70
                    // gives 0.7 + 0.5 = 1.2, so it gains 30 and ends at 100.
                    if (playerControlScript.instance.Playerstamina / 100 + 0.5f <= 1)
                    {
                        playerControlScript.instance.Playerstamina += 50;
                    }
                    else
                    {
                        staminaIncrementValue = 100 - playerControlScript.instance.Playerstamina;
                        playerControlScript.instance.Playerstamina += staminaIncrementValue;
                    }
                    gameManager.instance.TotalCoin -= 2000;
                    TextManager.instance.scoreUpdation();
					gameManager.instance.NoofStaminaBuyPause++;
					// The pop-up shows the pack size rather than the amount added, so the
					// stamina-70 case still reads 50.
					StraminaIncreasePopup("50");
                }
                else if ((ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Default)||
                         (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium)||
                         (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithIAP)
                         )
                {
                    // Default, Premium and CustomWithIAP builds also log the shop-redirect
                    // analytics event; other builds open the same pop-up without it.
                    string screenName = "NotEnoughCoin";
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Redirect_ShopRedirect_StaminaPurchase");
                    tempObj = Instantiate(SubScreenPrefab);
                    _subScreenManager = tempObj.GetComponent<ScreenManager>();
                    _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);
                    _subScreenManager.defaultScreen = screenName;
                }
                else
                {
                    string screenName = "NotEnoughCoin";
                    tempObj = Instantiate(SubScreenPrefab);
                    _subScreenManager = tempObj.GetComponent<ScreenManager>();
                    _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);
                    _subScreenManager.defaultScreen = screenName;
                }
            }

            else if (item.name == "twentyfivestaminaButtonChallenge")
            {
                if (gameManager.instance.TotalCoin >= 1250)
                {
                    // Adds the full 25 only while stamina is 75 or less; above that it tops up to
                    // 100.
                    if (playerControlScript.instance.Playerstamina / 100 + 0.25f <= 1)
                    {
                        playerControlScript.instance.Playerstamina += 25;
                    }
                    else
                    {
                        staminaIncrementValue = 100 - playerControlScript.instance.Playerstamina;
                        playerControlScript.instance.Playerstamina += staminaIncrementValue;
                    }
                    gameManager.instance.TotalCoin -= 1250;
                    TextManager.instance.scoreUpdation();
					gameManager.instance.NoofStaminaBuyPause++;
					StraminaIncreasePopup("25");
                }
                else if ((ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Default)||
                         (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium)||
                         (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithIAP)
                         )
                {
                    string screenName = "NotEnoughCoin";
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Redirect_ShopRedirect_StaminaPurchase");
                    tempObj = Instantiate(SubScreenPrefab);
                    _subScreenManager = tempObj.GetComponent<ScreenManager>();
                    _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);
                    _subScreenManager.defaultScreen = screenName;
                }
                else
                {
                    string screenName = "NotEnoughCoin";
                    tempObj = Instantiate(SubScreenPrefab);
                    _subScreenManager = tempObj.GetComponent<ScreenManager>();
                    _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);
                    _subScreenManager.defaultScreen = screenName;
                }

            }

            else if (item.name == "tenstaminaButtonChallenge")
            {
                if (gameManager.instance.TotalCoin >= 500)
                {
                    // Adds the full 10 only while stamina is 90 or less. For example, stamina 95
                    // gains 5.
                    if (playerControlScript.instance.Playerstamina / 100 + 0.1f <= 1)
                    {
                        playerControlScript.instance.Playerstamina += 10;
                    }
                    else
                    {
                        staminaIncrementValue = 100 - playerControlScript.instance.Playerstamina;
                        playerControlScript.instance.Playerstamina += staminaIncrementValue;
                    }
                    gameManager.instance.TotalCoin -= 500;
                    TextManager.instance.scoreUpdation();
					gameManager.instance.NoofStaminaBuyPause++;
					StraminaIncreasePopup("10");
                }
                else if ((ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Default)||
                         (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium)||
                         (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithIAP)
                         )
                {
                    string screenName = "NotEnoughCoin";
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Redirect_ShopRedirect_StaminaPurchase");
                    tempObj = Instantiate(SubScreenPrefab);
                    _subScreenManager = tempObj.GetComponent<ScreenManager>();
                    _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);
                    _subScreenManager.defaultScreen = screenName;
                }
                else
                {
                    string screenName = "NotEnoughCoin";
                    tempObj = Instantiate(SubScreenPrefab);
                    _subScreenManager = tempObj.GetComponent<ScreenManager>();
                    _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);
                    _subScreenManager.defaultScreen = screenName;
                }
            }

            // Runs after every settled selection, whichever branch matched or none.
            dataStorageInDeviceManager.instance.DataFromDevice(false);
            RemoveAdHead();
        }

        #endregion
    }

	public override void OnBackButton()
	{
		SoundManager.instance.NormalButtonSoundEvent();
		_screenManager.LoadScreen("GameAreaScreenChallenge");
		gameManager.instance.gameState = gameManager.State.resumeState;
		RemoveAdHead();
	
	}

	/// <summary>
	/// Only sets isAdHeadRemoved to true; later calls return early.
	/// </summary>
	void RemoveAdHead()
	{
		if(isAdHeadRemoved)
			return;
		
		isAdHeadRemoved = true;
	}

	/// <summary>
	/// Zeros every scoreManager counter, including i, j and k, so the rematch starts from nothing.
	/// </summary>
	void ResetScoreValues()
	{
		scoreManager.instance.Playerscore = 0;
		scoreManager.instance.PlayerSet = 0;
		scoreManager.instance.AISet = 0;
		scoreManager.instance.AIscore = 0;	
		scoreManager.instance._aiscore = 0;
		scoreManager.instance._pscore = 0;
		scoreManager.instance.ServerScore = 0;
		scoreManager.instance.recieverscore = 0;
		scoreManager.instance.i = 0;
		scoreManager.instance.j = 0;
		scoreManager.instance.k = 0;
	}

	public override void OnEntryAnimationCompleted()
	{

		// Refreshes the coin count after entry, because coins may have changed since Start.
		_coinText.text = gameManager.instance.TotalCoin.ToString ();
	}
	public override void OnExitAnimationCompleted()
	{
		RemoveAdHead();
		// A full-screen ad is requested only after give-up or rematch.
		if (mbFullAds)
			gameManager.instance.OnShowFullAds (true, 2);
	}

	public void StraminaIncreasePopup(string Stamina)
	{
		// Stored before the pop-up is instantiated, so the pop-up's Start can read it through
		// _Instance.
		_StaminaIncreased = Stamina;
		string screenName = "StraminaPopupScreen";
		tempObj = Instantiate(SubScreenPrefab);
		_subScreenManager = tempObj.GetComponent<ScreenManager>();
		_subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);
		_subScreenManager.defaultScreen = screenName;
	}
}
