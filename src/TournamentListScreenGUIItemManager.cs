/*
 * Lists the tournaments with their reward and entry cost, and lets the player buy entry with
 * coins. Start removes the bg1 and bg2 background clones, sets the add-coin button by build type,
 * then fills each tournament row from TournamentManager's status data. A selection is handled only
 * once the manager has settled. If the player has enough coins, it charges the entry cost, records
 * the chosen index and loads the tournament screen. Otherwise it spawns a sub-screen prefab on
 * "NotEnoughCoin", and delegateFunction then receives that sub-screen's buy, rate and back events.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TournamentListScreenGUIItemManager : GUIItemsManager
{
    public GameObject[] _gTournamentRewardCoinObj;
    public GameObject[] _gAchievedTournamentObj;
    public Text[] tournamentEnterCost;
    public Text coinText;
    public GameObject SubScreenPrefab;
    public ScreenManager _subScreenManager;
    public GameObject tempObj;
    public GameObject _AddCoinBtn;
    GameObject bg1;
    GameObject bg2;
	public GameObject TournamentAdsTitle;
	public GameObject TournamentAdsRemovedTitle;
    // Use this for initialization
    void Awake()
    {
        if (transform.name == "TournamentListScreen(Clone)")
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "Tournament");
        }
    }
    void Start()
    {
        Init();
        // This replaces whatever _screenManager Init left with the object named "ScreenManager"
        // found in the scene, so later LoadScreen calls go through that instance.
        _screenManager = GameObject.Find("ScreenManager").GetComponent<ScreenManager>();
        bg1 = GameObject.Find("bg1(Clone)");
        bg2 = GameObject.Find("bg2(Clone)");
        Destroy(bg1);
        Destroy(bg2);


        CustomConditions();

        // Both loops index the UI arrays by the TournamentStatusData index, so every array must be
        // at least as long as the status data or the loop throws.
        for (int i = 0; i < TournamentManager.instance.TournamentStatusData.Length; i++)
        {
            if (TournamentManager.instance.TournamentStatusData[i].tournamentStatusType == TournamentManager.TournamentStatus.tournamentStatus.Achieved)
            {
                // An achieved tournament shows its repeat-win amount and its achieved badge; any
                // other status shows the first-win amount and hides the badge.
                _gTournamentRewardCoinObj[i].GetComponent<Text>().text = TournamentManager.instance.TournamentStatusData[i]._iWinningAmountAlreadywin.ToString();
                _gAchievedTournamentObj[i].SetActive(true);
            }
            else
            {
                _gTournamentRewardCoinObj[i].GetComponent<Text>().text = TournamentManager.instance.TournamentStatusData[i]._iWinningAmountFirst.ToString();
                _gAchievedTournamentObj[i].SetActive(false);
            }
        }

        for (int i = 0; i < TournamentManager.instance.TournamentStatusData.Length; i++) 
        {
            // The cost is shown with a suffix, so a cost of 500 appears as "500 Coins".
            tournamentEnterCost[i].GetComponent<Text>().text = TournamentManager.instance.TournamentStatusData[i]._iEnterCost.ToString() + " Coins";
        }
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, "");
    }
    /// <summary>
    /// The add-coin button is shown for Free, Premium and CustomWithIAP and hidden for Custom,
    /// CustomWithQuit and FreeWithOutIAP; any other build type leaves it as the prefab set it.
    /// </summary>
    void CustomConditions()
    {
        switch (ExternalInterfaceHandler.Instance.BuildType)
        {
            case eEXTERNAL_Build_Type.Free:
                _AddCoinBtn.SetActive(true);
                break;
            case eEXTERNAL_Build_Type.Premium:
                _AddCoinBtn.SetActive(true);
                break;
            case eEXTERNAL_Build_Type.Custom:
                _AddCoinBtn.SetActive(false);
                break;
            case eEXTERNAL_Build_Type.CustomWithQuit:
                _AddCoinBtn.SetActive(false);
                break;
            case eEXTERNAL_Build_Type.CustomWithIAP:
                _AddCoinBtn.SetActive(true);
                break;
            case eEXTERNAL_Build_Type.FreeWithOutIAP:
                _AddCoinBtn.SetActive(false);
                break;
        }
    }
    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "tournamentType1")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, "");
                gameManager.instance._TournamentfromStart = true;
                SoundManager.instance.NormalButtonSoundEvent();
                // The tournament name is set before the coin check, so it changes even when the
                // player cannot afford entry.
                gameManager.instance._CurrentTurnament = "UKOpen";
                // The check uses >=, so an exact balance is enough: with a cost of 500 and 500
                // coins, the player enters and is left with 0.
                if (gameManager.instance.TotalCoin >= TournamentManager.instance.TournamentStatusData[0]._iEnterCost)
                {
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Unlocks_Tournaments_UKOpen");
                    _screenManager.LoadScreen("TournamentScreen");
                    TournamentManager.instance.SelectedTournamentIndex = 0;
                    // The entry fee is taken only on this success path, and DataFromDevice(false)
                    // runs straight after TotalCoin changes; the object is then destroyed because
                    // the tournament screen replaces it.
                    gameManager.instance.TotalCoin -= TournamentManager.instance.TournamentStatusData[0]._iEnterCost;
                    dataStorageInDeviceManager.instance.DataFromDevice(false);
                    Destroy(gameObject);
                }
                else
                {
                    // For these three build types the NotEnoughCoin sub-screen is built inline
                    // with no analytics event. Other build types reach the same screen through
                    // buyMoreCoinScreenGeneration, and they also log the shop-redirect event.
                    if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithQuit || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithOutIAP)
                    {
                        String temp = "NotEnoughCoin";
                        tempObj = (GameObject)Instantiate(SubScreenPrefab);
                        _subScreenManager = tempObj.GetComponent<ScreenManager>();
                        _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);                        
                        _subScreenManager.defaultScreen = temp;
                    }
                    else
                    {
                        buyMoreCoinScreenGeneration();
                        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Redirect_ShopRedirect_tournament");
                    }
                }

            }
            if (item.name == "tournamentType2")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, "");
                gameManager.instance._TournamentfromStart = true;
                SoundManager.instance.NormalButtonSoundEvent();
                gameManager.instance._CurrentTurnament = "FranceGarrad";
                // This mirrors the first tournament, using row 1 of the status data and the
                // FranceGarrad name.
                if (gameManager.instance.TotalCoin >= TournamentManager.instance.TournamentStatusData[1]._iEnterCost)
                {
                    _screenManager.LoadScreen("TournamentScreen");
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Unlocks_Tournaments_FranceGarrad");
                    TournamentManager.instance.SelectedTournamentIndex = 1;
                    gameManager.instance.TotalCoin -= TournamentManager.instance.TournamentStatusData[1]._iEnterCost;
                    dataStorageInDeviceManager.instance.DataFromDevice(false);
                    Destroy(gameObject);
                }
                else
                {
                    if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithQuit || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithOutIAP)
                    {
                        String temp = "NotEnoughCoin";
                        tempObj = (GameObject)Instantiate(SubScreenPrefab);
                        _subScreenManager = tempObj.GetComponent<ScreenManager>();
                        _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);                        
                        _subScreenManager.defaultScreen = temp;
                    }
                    else
                    {
                        buyMoreCoinScreenGeneration();
                        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Redirect_ShopRedirect_tournament");
                    }
                }
            }
            if (item.name == "backButtonTournamentList")
            {
                SoundManager.instance.NormalButtonSoundEvent();
                _screenManager.LoadScreen("HomeScreenButton");
            }
            if (item.name == "shopButtonTournamentList")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Redirect_ShopRedirect_tournament");
                SoundManager.instance.NormalButtonSoundEvent();
                _screenManager.userdata = "TournamentListScreen";
                // Persistent objects are cleared before the shop loads. userdata stores this
                // screen's name, so the shop can tell which screen it was opened from.
                _screenManager.RemoveAllPersistantGameObjects();
                _screenManager.LoadScreen("ShopScreen");
                Destroy(gameObject);
            }
            if (item.name == "MoreCoinButtonTournamentList")
            {
                buyMoreCoinScreenGeneration();
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Redirect_Coins_tournament");
            }
        }
    }
    /// <summary>
    /// Spawns the sub-screen prefab on the "NotEnoughCoin" screen and points its delegate at
    /// delegateFunction, which routes that sub-screen's button events back to this manager. tempObj
    /// and _subScreenManager keep the most recent spawn.
    /// </summary>
    void buyMoreCoinScreenGeneration()
    {
        String temp = "NotEnoughCoin";
        tempObj = (GameObject)Instantiate(SubScreenPrefab);
        _subScreenManager = tempObj.GetComponent<ScreenManager>();
        _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);                
        _subScreenManager.defaultScreen = temp;
    }
    /// <summary>
    /// Maps each coin-pack button to the InAppCalling code 1 to 5 in pack order and RateAppButton
    /// to 6. Both back buttons close the sub-screen. DataFromDevice(false) runs after every event,
    /// including names that match no branch.
    /// </summary>
    public void delegateFunction(GUIItem item)
    {
        if (item.name == "BuyButton2000Coin")
        {
            gameManager.instance.InAppCalling(1);
        }
        else if (item.name == "BuyButton5000Coin")
        {
            gameManager.instance.InAppCalling(2);
        }
        else if (item.name == "BuyButton12000Coin")
        {
            gameManager.instance.InAppCalling(3);
        }
        else if (item.name == "BuyButton25000Coin")
        {
            gameManager.instance.InAppCalling(4);
        }
        else if (item.name == "BuyButton60000Coin")
        {
            gameManager.instance.InAppCalling(5);
        }

        else if (item.name == "BackButtonBuyCoin")
        {
            // Only the "mainManager" group is reactivated before the sub-screen closes. If no
            // ScreenManagerHandler exists, the group switch is skipped and the close still
            // happens.
            string[] temp = new string[1];
            temp[0] = "mainManager";
            GameObject tObj = GameObject.Find("ScreenManagerHandler");
            if (tObj != null)
            {
                tObj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(temp);
            }
            SoundManager.instance.NormalButtonSoundEvent();
            _subScreenManager.closeScreenManager();
            // Clearing the delegate after closing stops any later event from the closed sub-screen
            // from reaching this handler.
            _subScreenManager.subScreenDelegate = null;
        }
        else if (item.name == "BackButtonNoCoin")
        {
            string[] temp = new string[1];
            temp[0] = "mainManager";
            GameObject tObj = GameObject.Find("ScreenManagerHandler");
            if (tObj != null)
            {
                tObj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(temp);
            }
            SoundManager.instance.NormalButtonSoundEvent();
            _subScreenManager.closeScreenManager();
            _subScreenManager.subScreenDelegate = null;
        }
        else if (item.name == "RateAppButton")
        {
            gameManager.instance.InAppCalling(6);
        }

        dataStorageInDeviceManager.instance.DataFromDevice(false);
    }
    public override void OnBackButton()
    {
        // Sound and the home screen run only when Escape was pressed this frame and the manager
        // has settled. The Destroy below runs on every call.
        if (Input.GetKeyDown(KeyCode.Escape) && meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            SoundManager.instance.NormalButtonSoundEvent();
            _screenManager.LoadScreen("HomeScreenButton");
        }

        Destroy(gameObject);
    }
	public override void OnEntryAnimationCompleted()
	{
		// GetInt returns 0 when the key is missing, so a player with no stored value sees the ads
		// title. A stored 1 shows the ads-removed title, and any other value shows neither.
		if(PlayerPrefs.GetInt("ISADSRemoved") == 0)
		{
			TournamentAdsTitle.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("ISADSRemoved") == 1)
		{
			TournamentAdsRemovedTitle.SetActive(true);
		}
	}
}
