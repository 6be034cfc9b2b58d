/*
 * Runs the shop's main screen. It switches between the player and stadium option tabs, opens a
 * coin-purchase sub screen, grants a reward for a watched video ad and navigates back to the
 * screen named in _screenManager.userdata. Start swaps in the scene's "ScreenManager", shows or
 * hides the more-coins button for the build type, caches the ScreenManagerHandler and registers
 * the two tabs. When the entry animation completes, banner ads are hidden and the tab container
 * from _SubscreenManagerPrefab is created once. Each tab button instantiates entry 0 or 1 of that
 * container's _GUIItmManagerArr and destroys the other tab's screen. delegateFunction handles
 * every button on the coin sub screen.
 */
using UnityEngine;

public class ShopScreenGUIItemsManager : GUIItemsManager 
{
	public GameObject _SubscreenManagerPrefab;
	ScreenManager subScreenManager;

	bool createdSubScreen;

	GameObject bg;
	public GameObject[] objectPrefabArray;

	public GameObject SubScreenPrefab;
	public ScreenManager  _subScreenManager;
	public GameObject tempObj;
	public GameObject moreCoinButton ;
	GameObject tObj;
	void Awake()
	{
		
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen,"Shop");

	}

    void Start()
    {
            Init();
 
            // Replaces the _screenManager that Init set with the scene object named
            // "ScreenManager".
            _screenManager = GameObject.Find("ScreenManager").GetComponent<ScreenManager>() as ScreenManager;

        CustomConditions();
        // Cached once here; delegateFunction skips the group switch when it is null.
        tObj = GameObject.Find("ScreenManagerHandler");
            setAsTabButton("ShopPlayerButton");
            setAsTabButton("ShopStadiumButton");
    }

	/// <summary>
	/// Custom, CustomWithQuit and FreeWithOutIAP hide the more-coins button, and CustomWithIAP
	/// shows it. Free and Premium leave it as it is in the scene.
	/// </summary>
	void CustomConditions()
	{
		switch (ExternalInterfaceHandler.Instance.BuildType)	
		{
		case eEXTERNAL_Build_Type.Custom:

			moreCoinButton.SetActive (false);
			break;
		case eEXTERNAL_Build_Type.CustomWithQuit:

			moreCoinButton.SetActive (false);
			break;
		case eEXTERNAL_Build_Type.CustomWithIAP:

			moreCoinButton.SetActive (true);
			break;
		case eEXTERNAL_Build_Type.FreeWithOutIAP:

			moreCoinButton.SetActive (false);
			break;
		case eEXTERNAL_Build_Type.Free:
			break;
		case eEXTERNAL_Build_Type.Premium:
			break;

		}
	}


    public void delegateFunction(GUIItem item)
    {

		// A null item means the sub screen closed. The block does not return, and the item != null
		// check that follows keeps it from reading a name.
		if( item == null) 
		{

			string[] activeScreenManagerGroupNames = new string[2];
			activeScreenManagerGroupNames[0]="mainManager";
			activeScreenManagerGroupNames[1]="subscreen1";
			if (tObj != null)
			{
				ScreenManagerHandler screenManagerHandlerObj =  tObj.GetComponent<ScreenManagerHandler>() as ScreenManagerHandler;
				screenManagerHandlerObj.SetActiveScreenManagerGroup(activeScreenManagerGroupNames);
			}

			SoundManager.instance.NormalButtonSoundEvent();
			_subScreenManager.closeScreenManager();
			_subScreenManager.subScreenDelegate = null;
            // The camera is not found again here, so scrollCam must still refer to a live object
            // when the sub screen closes.
            gameManager.instance.scrollCam.SetActive(true);
			
		}
		if (item != null)
		{
			if (item.name == "FreeCoinsbtn")
			{
			// ShowVideoAds receives the ad result asynchronously.
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Video_Ads, "", ShowVideoAds);
			}
			if(item.name == "BuyButton2000Coin") {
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
				if (tObj != null)
				{
					ScreenManagerHandler screenManagerHandlerObj =  tObj.GetComponent<ScreenManagerHandler>() as ScreenManagerHandler;
					screenManagerHandlerObj.SetActiveScreenManagerGroup(activeScreenManagerGroupNames);
				}

				SoundManager.instance.NormalButtonSoundEvent();
				_subScreenManager.closeScreenManager();
				_subScreenManager.subScreenDelegate = null;
				gameManager.instance.scrollCam.SetActive(true);
				
			}
		}
		// Runs after every callback, including closes and ad requests.
		dataStorageInDeviceManager.instance.DataFromDevice(false);
		TextManager.instance.scoreUpdation();
    }
	/// <summary>
	/// Adds 100 coins only when the request type matches and the status is exactly "true". Any
	/// other status does nothing, and any other request type is only logged.
	/// </summary>
	void ShowVideoAds(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		Debug.Log("ShowVideoAds().....Data Received..." + receivedStatus);
		if (reqType == eEXTERNAL_REQ_TYPE.Show_Video_Ads)
		{
			if (receivedStatus == "true")
			{

                gameManager.instance.TotalCoin += 100;

			}
		}
		else
		{
			Debug.Log("ShowVideoAds()....Invalid received Data");
		}
	}
	public override void  OnSelectedEvent( GUIItem item  )
	{
		print (_screenManager.userdata);
		if( this.meState == eGUI_ITEMS_MANAGER_STATE.Settled )
		{
			if(item.name == "ShopPlayerButton")
			{
				// The player tab is only built when it is not already open, which avoids a second
				// copy.
				if(!GameObject.Find("ShopPlayerOptionScreen(Clone)"))
				{
				SoundManager.instance.NormalButtonSoundEvent();
				GameObject tempScreen = GameObject.Find("subScreenManagerShop(Clone)");
				ScreenManager shopPlayerScreenManager = (ScreenManager) tempScreen.GetComponent("ScreenManager");
				// Entry 0 of the container's array is the player options screen, and entry 1 is
				// the stadium options screen.
				Instantiate(shopPlayerScreenManager._GUIItmManagerArr[0]);
				Destroy(GameObject.Find("ShopStadiumOptionsScreen(Clone)"));
                setTabButtonActive (0, true);
				setTabButtonActive (1, false);				}
			}else if(item.name == "ShopStadiumButton")
			{
				if(!GameObject.Find("ShopStadiumOptionsScreen(Clone)"))
				{
				SoundManager.instance.NormalButtonSoundEvent();
				GameObject tempScreen = GameObject.Find("subScreenManagerShop(Clone)");
				ScreenManager shopStadiumScreenManager = (ScreenManager) tempScreen.GetComponent("ScreenManager");
				Instantiate(shopStadiumScreenManager._GUIItmManagerArr[1]);
				Destroy(GameObject.Find("ShopPlayerOptionScreen(Clone)"));
                setTabButtonActive (0, false);
				setTabButtonActive (1, true);				}
			}else if(item.name == "shopmoreCoin")
			{
				// Opens the "NotEnoughCoin" sub screen through SubScreenPrefab, with
				// delegateFunction receiving its buttons.
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Redirect_Coins_ShopCoinPurchase");
				gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
				gameManager.instance.scrollCam.SetActive(false);

				string templScreenID = "NotEnoughCoin";
				tempObj = (GameObject)Instantiate(SubScreenPrefab);
				_subScreenManager = tempObj.GetComponent<ScreenManager>();
				_subScreenManager.subScreenDelegate = delegateFunction;
				_subScreenManager.defaultScreen = templScreenID;

			}else if (item.name == "ShopBackButton")
			{
				SoundManager.instance.NormalButtonSoundEvent();

				// An empty userdata means there is no screen to return to, so the back button does
				// nothing.
				if(_screenManager.userdata!="")
				{
					if(_screenManager.userdata == "ExhibitionScreen"){

						// The background objects are rebuilt only when the state is not
						// "BackGround". The state is set inside the loop, so with zero prefabs it
						// stays unchanged.
						if(_screenManager._PersistantObjectState != "BackGround") {
						
							for(int i = 0; i < objectPrefabArray.Length; i++) {
							bg = GameObject.Instantiate(objectPrefabArray[i],objectPrefabArray[i].transform.position,Quaternion.identity )as GameObject;
							_screenManager.AddPersistantObject( bg );
							_screenManager._PersistantObjectState = "BackGround";
							}
						}
					}
					// userdata is read before it is cleared. The tab container made in
					// createSubScreen is then closed, which requires that it exists.
					_screenManager.LoadScreen(_screenManager.userdata );
					_screenManager.userdata = "";
					subScreenManager.closeScreenManager();
				}
			}
		}
	}
	
	/// <summary>
	/// Unlike ShopBackButton, this destroys the tab container object, both tab screens and itself,
	/// instead of calling closeScreenManager.
	/// </summary>
	public override void OnBackButton()
	{
		print (_screenManager.userdata);
			SoundManager.instance.NormalButtonSoundEvent();

			if(_screenManager.userdata!="")
			{
				if(_screenManager.userdata == "ExhibitionScreen"){

					if(_screenManager._PersistantObjectState != "BackGround") {

						for(int i = 0; i < objectPrefabArray.Length; i++) {
							bg = GameObject.Instantiate(objectPrefabArray[i],objectPrefabArray[i].transform.position,Quaternion.identity )as GameObject;
							_screenManager.AddPersistantObject( bg );
							_screenManager._PersistantObjectState = "BackGround";
						}
					}
				}
				_screenManager.LoadScreen(_screenManager.userdata );
				_screenManager.userdata = "";
				Destroy(GameObject.Find("subScreenManagerShop(Clone)"));
				Destroy(GameObject.Find("ShopStadiumOptionsScreen(Clone)"));
				Destroy(GameObject.Find("ShopPlayerOptionScreen(Clone)"));
				Destroy(this.gameObject);
			}

	}
	
	
	public override void OnEntryAnimationCompleted()
	{
		gameManager.instance.OnShowBannerAds(false,false);
		// The flag makes sure only one tab container is ever created, even if the entry animation
		// completes again.
		if( !this.createdSubScreen )
		{
			this.createSubScreen();
		}	
	}

	public override void OnExitAnimationCompleted()
	{
	}
	
	void createSubScreen()
	{
		// The flag is set even when the prefab is null, so creation is never retried.
		createdSubScreen = true;
		if ( _SubscreenManagerPrefab != null )
		{
			GameObject screenManagerObject = (GameObject) Instantiate( _SubscreenManagerPrefab );
			this.subScreenManager = (ScreenManager) screenManagerObject.GetComponent<ScreenManager>();
		}
	}
}
