/*
 * Controls the home menu. Awake enables background full-screen ads, hides banners and sends a
 * "Home" analytics screen plus session events. Start finds the ScreenManager, trims the menu
 * buttons to suit the build type and spawns persistent background objects. A selected item either
 * loads a named screen or instantiates a GUI manager prefab taken by index from _GUIItmManagerArr
 * and then destroys this manager. Finishing the entry animation triggers home-screen ads and
 * updates launch flags, and the back button quits the application.
 */
using System;
using UnityEngine;

public class HomeScrenGUIItemsManager : GUIItemsManager
{
	public delegate void callBackOnExitAnimation();

	public GameObject SubScreenPrefab;

	private ScreenManager _subScreenManager;

	public GameObject tempObj;

	public GameObject[] objectPrefabArray;

	public callBackOnExitAnimation mCallBack;

	private GameObject mainCam;

	private GameObject bg;

	public GameObject RemoveAds;

	public GameObject Gamecenter;

	public GameObject Achivement;

	public GameObject Setting;

	public GameObject _ReturnToMenu;

	public GameObject _SettingPage;

	public GameObject _seetingpagenormal;

	private void Awake()
	{
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "Home", null);
		// On an install's first run both session events are sent; on later runs only the MainMenu
		// event is sent.
		FirstMainMenu();
		MainMenu();
	}

	private void FirstMainMenu()
	{
		// A missing key reads as 0, so the event fires once; setting the flag to 1 blocks it until
		// prefs are cleared.
		if (PlayerPrefs.GetInt("FirstMainMenu") == 0)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Session_FirstMainMenu_Success", null);
			PlayerPrefs.SetInt("FirstMainMenu", 1);
		}
	}

	private void MainMenu()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Session_MainMenu_Success", null);
	}

	private void CheckWithBuildType()
	{
		// The build type decides which buttons stay visible; for example, Free with ISADSRemoved
		// at 1 hides RemoveAds, and Premium always hides it.
		switch (ExternalInterfaceHandler.Instance.BuildType)
		{
		case eEXTERNAL_Build_Type.Free:
			if (PlayerPrefs.GetInt("ISADSRemoved") == 1)
			{
				RemoveAds.SetActive(value: false);
			}
			_ReturnToMenu.SetActive(value: false);
			break;
		case eEXTERNAL_Build_Type.Premium:
			RemoveAds.SetActive(value: false);
			_ReturnToMenu.SetActive(value: false);
			break;
		case eEXTERNAL_Build_Type.Custom:
			RemoveAds.SetActive(value: false);
			Gamecenter.SetActive(value: false);
			Achivement.SetActive(value: false);
			_ReturnToMenu.SetActive(value: false);
			// In the three Custom builds the Settings button's entry animation ends at x 0.05 and
			// its exit animation goes to x -2, while the remove-ads, leaderboard and achievement
			// buttons are hidden.
			Setting.GetComponent<MenuItemEntryAnim>()._EndPos.x = 0.05f;
			Setting.GetComponent<MenuItemExitAnim>()._EndPos.x = -2f;
			break;
		case eEXTERNAL_Build_Type.CustomWithQuit:
			Setting.GetComponent<MenuItemEntryAnim>()._EndPos.x = 0.05f;
			Setting.GetComponent<MenuItemExitAnim>()._EndPos.x = -2f;
			RemoveAds.SetActive(value: false);
			Gamecenter.SetActive(value: false);
			Achivement.SetActive(value: false);
			// CustomWithQuit is the only build type that shows the quit button.
			_ReturnToMenu.SetActive(value: true);
			break;
		case eEXTERNAL_Build_Type.CustomWithIAP:
			Setting.GetComponent<MenuItemEntryAnim>()._EndPos.x = 0.05f;
			Setting.GetComponent<MenuItemExitAnim>()._EndPos.x = -2f;
			RemoveAds.SetActive(value: false);
			Gamecenter.SetActive(value: false);
			Achivement.SetActive(value: false);
			_ReturnToMenu.SetActive(value: false);
			break;
		case eEXTERNAL_Build_Type.FreeWithOutIAP:
			RemoveAds.SetActive(value: false);
			_ReturnToMenu.SetActive(value: false);
			break;
		case eEXTERNAL_Build_Type.FreeWithAlphonso:
			if (PlayerPrefs.GetInt("ISADSRemoved") == 1)
			{
				RemoveAds.SetActive(value: false);
			}
			_ReturnToMenu.SetActive(value: false);
			break;
		}
	}

	private void Start()
	{
		Init();
		// Assigned after Init and before CheckWithBuildType; the background block below and
		// OnSelectedEvent both use it.
		_screenManager = GameObject.Find("ScreenManager").GetComponent<ScreenManager>();
		CheckWithBuildType();
		// Backgrounds are created only when none are registered or bg1(Clone) is missing, which
		// avoids duplicates on repeat visits. They are registered as persistent so they outlive
		// screen changes. Evlatec, Shop and Stats clear them, so the next home visit rebuilds
		// them.
		if (_screenManager._PersistantObjectState != "BackGround" || (GameObject.Find("bg1(Clone)") == null))
		{
			// Every iteration registers its instance as persistent and sets the state string; bg
			// ends up holding only the last one spawned.
			for (int i = 0; i < objectPrefabArray.Length; i++)
			{
				bg = UnityEngine.Object.Instantiate(objectPrefabArray[i], objectPrefabArray[i].transform.position, Quaternion.identity);
				_screenManager.AddPersistantObject(bg);
				_screenManager._PersistantObjectState = "BackGround";
			}
		}
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			return;
		}
		switch (item.name)
		{
		case "Evlatec":
		{
			_screenManager.RemoveAllPersistantGameObjects();
			_screenManager.userdata = "EvlatecScreen";
			_screenManager.LoadScreen("LoadingEvlatecScreen");
			SoundManager.instance.NormalButtonSoundEvent();
			UnityEngine.Object.Destroy(base.gameObject);
			break;
		}
		case "Exhibition":
		{
			// Indices 1, 8 and 11 pick the next manager prefab; these three routes keep the
			// persistent backgrounds, unlike Shop.
			UnityEngine.Object.Instantiate(_screenManager._GUIItmManagerArr[1]);
			SoundManager.instance.NormalButtonSoundEvent();
			UnityEngine.Object.Destroy(base.gameObject);
			break;
		}
		case "Tournament":
		{
			UnityEngine.Object.Instantiate(_screenManager._GUIItmManagerArr[8]);
			SoundManager.instance.NormalButtonSoundEvent();
			UnityEngine.Object.Destroy(base.gameObject);
			break;
		}
		case "Challenge":
		{
			UnityEngine.Object.Instantiate(_screenManager._GUIItmManagerArr[11]);
			SoundManager.instance.NormalButtonSoundEvent();
			UnityEngine.Object.Destroy(base.gameObject);
			break;
		}
		case "Shop":
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Redirect_ShopRedirect_Home", null);
			// The request is tagged HomeScreenButton and the backgrounds are cleared before
			// manager prefab 15 is spawned.
			_screenManager.userdata = "HomeScreenButton";
			_screenManager.RemoveAllPersistantGameObjects();
			UnityEngine.Object.Instantiate(_screenManager._GUIItmManagerArr[15]);
			SoundManager.instance.NormalButtonSoundEvent();
			UnityEngine.Object.Destroy(base.gameObject);
			break;
		}
		case "Stats":
		{
			_screenManager.RemoveAllPersistantGameObjects();
			// Stats plays no sound and does not destroy this manager itself.
			_screenManager.LoadScreen("PlayerProfileScreen");
			break;
		}
		case "RemoveAdsButton":
		{
			// The ad result arrives later through ShowVideoAds.
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Video_Ads, "", ShowVideoAds);
			break;
		}
		case "ReturnToMenu":
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit);
			break;
		}
		case "Achievements":
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "Leaderboard", null);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Social_LeaderBoard_GameCentre", null);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score);
			break;
		}
		case "AchievementSecond":
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Achievement);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "GameCenter", null);
			break;
		}
		case "Setting":
		{
			// Input is disabled before the settings page is spawned, and nothing in this class
			// re-enables it.
			_screenManager.DisableInput();
			// FreeWithAlphonso gets _SettingPage; every other build type gets _seetingpagenormal.
			if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithAlphonso)
			{
				UnityEngine.Object.Instantiate(_SettingPage);
			}
			else
			{
				UnityEngine.Object.Instantiate(_seetingpagenormal);
			}
			break;
		}
		}
	}

	public override void OnExitAnimationCompleted()
	{
	}

	public override void OnEntryAnimationCompleted()
	{
		gameManager.instance.homeScreenAdsCall();
		// The first home entry only sets IsNotFirstTimeLaunch to 1; later entries clear OnLaunch
		// if it is 1.
		if (PlayerPrefs.GetInt("IsNotFirstTimeLaunch") == 1)
		{
			if (PlayerPrefs.GetInt("OnLaunch") == 1)
			{
				PlayerPrefs.SetInt("OnLaunch", 0);
			}
		}
		else
		{
			PlayerPrefs.SetInt("IsNotFirstTimeLaunch", 1);
		}
	}

	private void ShowVideoAds(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		// Coins are granted only when the status string is exactly "true"; for example, 250 coins
		// become 350.
		if (reqType == eEXTERNAL_REQ_TYPE.Show_Video_Ads && receivedStatus == "true")
		{
			gameManager.instance.TotalCoin += 100;
		}
	}

	public override void OnBackButton()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit);
	}
}
