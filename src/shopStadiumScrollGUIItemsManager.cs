/*
 * Runs the stadium shop page. Two stadiums can be bought with coins and then selected as the
 * active venue. Ownership comes from gameManager's stadium2Value and stadium3Value flags, and
 * Start uses them to decide which buy and select buttons appear. A purchase takes coins and sets a
 * flag. A shortfall hides the scroll camera and opens a "NotEnoughCoin" sub-screen whose events
 * come back through delegateFunction. Selecting a stadium swaps the button sprites, stores the
 * choice in PlayerPrefs, and either reactivates a stadium object held by gameManager or loads its
 * scene additively. Closing the sub-screen restores the screen groups and the scroll camera.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class shopStadiumScrollGUIItemsManager : ScrollAndPaging
{
    public GameObject SubScreenPrefab;
    public ScreenManager _subScreenManager;
    public GameObject tempObj;
    public Text _stadium1txt;
    public Text _stadium2txt;
    public GameObject selectButtonStadium2;
    public GameObject selectButtonStadium3;
    public GameObject BuyButtonStadium2;
    public GameObject BuyButtonStadium3;
    public GameObject buyButtonText1;
    public GameObject buyButtonText2;

    public GUIItemButton _sGUIItemButtonSelectStadium2;
    public GUIItemButton _sGUIItemButtonSelectStadium3;

    public Sprite selectedHoverTexture;
    public Sprite selectedPressTexture;
    public Sprite selectedNormalTexture;

    public Sprite selectHoverTexture;
    public Sprite selectPressTexture;
    public Sprite selectNormalTexture;

    GameObject tObj;
    void Awake()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "StadiumSelection");

        // For the four build types listed, the buy labels keep their prefab text; every other
        // build type relabels both buy buttons "GET".
        if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Free || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithIAP || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithAlphonso)
        {
        }
        else
        {
            buyButtonText1.GetComponent<Text>().text = "GET";
            buyButtonText2.GetComponent<Text>().text = "GET";
        }
    }
    // Use this for initialization
    void Start()
    {
        // InitScroll runs first, and the two buy buttons are then registered as tab buttons, so
        // that setTabButtonActive can address them by index.
        InitScroll();

        setAsTabButton("BuyButtonStadium1");
        setAsTabButton("BuyButtonStadium2");
        // stadium2Value is set by the BuyButtonStadium2 purchase and controls the stadium-3 select
        // button. While it is 0, tab 1 is disabled and that select button is hidden.
        if (gameManager.instance.stadium2Value == 0)
        {
            setTabButtonActive(1, false);
            selectButtonStadium3.SetActive(false);
        }
        else
        {
            // Both arms give the same result: once owned, the stadium-3 select button is shown and
            // its buy button hidden, whichever stadium is current.
            if (gameManager.instance.currentStadium == 3)
            {
                selectButtonStadium3.SetActive(true);
                BuyButtonStadium3.SetActive(false);
            }
            else
            {
                selectButtonStadium3.SetActive(true);
                BuyButtonStadium3.SetActive(false);
            }
        }
        // stadium3Value is set by the BuyButtonStadium1 purchase and controls the stadium-2 select
        // button and tab 0.
        if (gameManager.instance.stadium3Value == 0)
        {
            setTabButtonActive(0, false);
            selectButtonStadium2.SetActive(false);
        }
        else
        {
            // Only when stadium 2 is current does its select button get the "selected" sprite set
            // on the image and on all three state fields, so the current choice shows on entry.
            if (gameManager.instance.currentStadium == 2)
            {
                _sGUIItemButtonSelectStadium2.GetComponent<Image>().sprite = selectedNormalTexture;
                _sGUIItemButtonSelectStadium2._texNormalState = selectedNormalTexture;
                _sGUIItemButtonSelectStadium2._texSelectedState = selectedPressTexture;
                _sGUIItemButtonSelectStadium2._texHoverState = selectedHoverTexture;
                selectButtonStadium2.SetActive(true);
                BuyButtonStadium2.SetActive(false);
            }
            else
            {
                selectButtonStadium2.SetActive(true);
                BuyButtonStadium2.SetActive(false);
            }
        }
        _stadium2txt.text = "Staples Arena - With the finest \nquality of indoor stadium, \nexperience the best and only \nthe best at Staples.";
        _stadium1txt.text = "West Side Court- Playing on the \nstreets of West Side Lane on the \nhard court surface sure which will \nchallenge you.";
    }
    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {           
            if (item.name == "BuyButtonStadium1")
            {
                {
                    // Uses the >= comparison: with 1200 coins and a price of 1000, the purchase
                    // succeeds and leaves 200.
                    if (gameManager.instance.TotalCoin >= gameManager.instance.shopStadium1CoinReq)
                    {
                        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Unlocks_Stadium_WestSideCourt");
                        selectButtonStadium2.SetActive(true);
                        BuyButtonStadium2.SetActive(false);
                        gameManager.instance.TotalCoin -= gameManager.instance.shopStadium1CoinReq;
                        TextManager.instance.scoreUpdation();
                        // Setting the ownership flag to 1 is what makes Start show this select
                        // button and disable tab 0 no longer, the next time the page opens.
                        // DataFromDevice(false) then follows the coin change.
                        gameManager.instance.stadium3Value = 1;
                        dataStorageInDeviceManager.instance.DataFromDevice(false);
                    }
                    else
                    {
                        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Redirect_Coins_WestSideCourtPurchase");
                        // The scroll camera is looked up by its clone name and kept on gameManager
                        // before it is deactivated, so delegateFunction can reactivate that same
                        // object when the sub-screen closes.
                        gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
                        gameManager.instance.scrollCam.SetActive(false);
                        

                        // Both build-type branches spawn the same NotEnoughCoin sub-screen wired
                        // to delegateFunction.
                        if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Free || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithIAP)
                        {
                            String temp = "NotEnoughCoin";
                            tempObj = (GameObject)Instantiate(SubScreenPrefab);
                            _subScreenManager = tempObj.GetComponent<ScreenManager>();
                            _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);
                        
                            _subScreenManager.defaultScreen = temp;
                        }
                        else
                        {
                            String temp = "NotEnoughCoin";
                            tempObj = (GameObject)Instantiate(SubScreenPrefab);
                            _subScreenManager = tempObj.GetComponent<ScreenManager>();
                            _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);
                            _subScreenManager.defaultScreen = temp;
                        }
                                                                   

                    }
                }
            }
            else if (item.name == "BuyButtonStadium2")
            {
                {
                    // This mirrors the first purchase, with shopStadium2CoinReq as the price and
                    // stadium2Value as the flag, and it reveals the stadium-3 select button.
                    if (gameManager.instance.TotalCoin >= gameManager.instance.shopStadium2CoinReq)
                    {
                        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Unlocks_Stadium_Staples Arena");
                        selectButtonStadium3.SetActive(true);
                        BuyButtonStadium3.SetActive(false);
                        gameManager.instance.TotalCoin -= gameManager.instance.shopStadium2CoinReq;
                        TextManager.instance.scoreUpdation();
                        gameManager.instance.stadium2Value = 1;
                        dataStorageInDeviceManager.instance.DataFromDevice(false);
                    }
                    else
                    {
                        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Redirect_Coins_StaplesArenaPurchase");
                        gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
                        gameManager.instance.scrollCam.SetActive(false);

                        if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Free || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithIAP)
                        {
                            String temp = "NotEnoughCoin";
                            tempObj = (GameObject)Instantiate(SubScreenPrefab);
                            _subScreenManager = tempObj.GetComponent<ScreenManager>();
                            _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);
                            
                            _subScreenManager.defaultScreen = temp;
                        }
                        else
                        {
                            String temp = "NotEnoughCoin";
                            tempObj = (GameObject)Instantiate(SubScreenPrefab);
                            _subScreenManager = tempObj.GetComponent<ScreenManager>();
                            _subScreenManager.subScreenDelegate = new ScreenManager.subScreenDelegateFunction(delegateFunction);
                            _subScreenManager.defaultScreen = temp;
                        }

                    }
                }
            }
            // Selecting stadium 2 sets currentStadium to 2 and stores "Stadium_2" under
            // StadiumValue. It then gives this button the "selected" sprite set and the other
            // select button the plain "select" set, so only one shows as chosen.
            if (item.name == "SelectStadium2")
            {
                {
                    gameManager.instance.currentStadium = 2;
                    PlayerPrefs.SetString("StadiumValue", "Stadium_2");
                    _sGUIItemButtonSelectStadium3.GetComponent<Image>().sprite = selectNormalTexture;
                    _sGUIItemButtonSelectStadium3._texNormalState = selectNormalTexture;
                    _sGUIItemButtonSelectStadium3._texSelectedState = selectPressTexture;
                    _sGUIItemButtonSelectStadium3._texHoverState = selectHoverTexture;

                    _sGUIItemButtonSelectStadium2.GetComponent<Image>().sprite = selectedNormalTexture;
                    _sGUIItemButtonSelectStadium2._texNormalState = selectedNormalTexture;
                    _sGUIItemButtonSelectStadium2._texSelectedState = selectedPressTexture;
                    _sGUIItemButtonSelectStadium2._texHoverState = selectedHoverTexture;
                    // With no stadium3 object held yet, the "city" scene is loaded additively;
                    // otherwise the held stadium3 object is reactivated. Either way stadium1 and
                    // any existing stadium2 are hidden.
                    if (gameManager.instance.stadium3 == null)
                    {
                        // LoadSceneAsync returns before the scene has loaded, so the new stadium
                        // appears some frames later, while stadium1 is hidden at once.
                        SceneManager.LoadSceneAsync("city", LoadSceneMode.Additive);
                        gameManager.instance.stadium1.SetActive(false);
                        if (gameManager.instance.stadium2 != null)
                        {
                            gameManager.instance.stadium2.SetActive(false);
                        }
                    }
                    else
                    {
                        gameManager.instance.stadium3.SetActive(true);
                        gameManager.instance.stadium1.SetActive(false);
                        if (gameManager.instance.stadium2 != null)
                        {
                            gameManager.instance.stadium2.SetActive(false);
                        }
                    }
                    // Unlike the stadium-3 branch, this one also writes SelectedStadium2 = 1 to
                    // PlayerPrefs.
                    PlayerPrefs.SetInt("SelectedStadium2", 1);
                }
            }
            // This mirrors the stadium-2 selection: it stores "Stadium_3", swaps the sprite sets
            // the other way round, and loads the "stadium2" scene additively when no stadium2
            // object is held yet.
            if (item.name == "SelectStadium3")
            {
                {
                    gameManager.instance.currentStadium = 3;
                    PlayerPrefs.SetString("StadiumValue", "Stadium_3");
                    _sGUIItemButtonSelectStadium2.GetComponent<Image>().sprite = selectNormalTexture;
                    _sGUIItemButtonSelectStadium2._texNormalState = selectNormalTexture;
                    _sGUIItemButtonSelectStadium2._texSelectedState = selectPressTexture;
                    _sGUIItemButtonSelectStadium2._texHoverState = selectHoverTexture;

                    _sGUIItemButtonSelectStadium3.GetComponent<Image>().sprite = selectedNormalTexture;
                    _sGUIItemButtonSelectStadium3._texNormalState = selectedNormalTexture;
                    _sGUIItemButtonSelectStadium3._texSelectedState = selectedPressTexture;
                    _sGUIItemButtonSelectStadium3._texHoverState = selectedHoverTexture;

                    if (gameManager.instance.stadium2 == null)
                    {
                        SceneManager.LoadSceneAsync("stadium2", LoadSceneMode.Additive);
                        gameManager.instance.stadium1.SetActive(false);
                        if (gameManager.instance.stadium3 != null)
                        {
                            gameManager.instance.stadium3.SetActive(false);
                        }
                    }
                        
                    else
                    {
                        // When a stadium2 object exists, the other stadiums are hidden first and
                        // stadium2 is then shown, so only one venue stays active.
                        if (gameManager.instance.stadium3 != null)
                        {
                            gameManager.instance.stadium3.SetActive(false);
                        }
                        gameManager.instance.stadium1.SetActive(false);
                        gameManager.instance.stadium2.SetActive(true);
                    }
                }

            }
        }
    }
    /// <summary>
    /// Receives events from the NotEnoughCoin sub-screen. A null item is handled like the back
    /// buttons: it restores the "mainManager" and "subscreen1" groups, closes the sub-screen,
    /// clears the delegate and reactivates the scroll camera. The coin-pack buttons pass codes 1 to
    /// 5 to InAppCalling in pack order, and RateAppButton passes 6.
    /// </summary>
    public void delegateFunction(GUIItem item)
    {
        // The null check must come first, because every later branch reads item.name.
        if (item == null)
        {
           // Two groups are reactivated here, so the scroll page's own sub-screen group comes back
           // along with the main one.
           string[] temp = new string[2];
            temp[0] = "mainManager";
            temp[1] = "subscreen1";
            tObj = GameObject.Find("ScreenManagerHandler");
            if (tObj != null)
            {
                tObj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(temp);
            }
            SoundManager.instance.NormalButtonSoundEvent();
            _subScreenManager.closeScreenManager();
            _subScreenManager.subScreenDelegate = null;
            // If the stored camera reference is null, it is looked up again by its clone name
            // before being reactivated.
            if (gameManager.instance.scrollCam == null)
            {
                gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
            }
            gameManager.instance.scrollCam.SetActive(true);
        }
        else if (item.name == "BuyButton2000Coin")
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
        else if (item.name == "RateAppButton")
        {
            gameManager.instance.InAppCalling(6);
        }

        else if (item.name == "BackButtonBuyCoin")
        {
            string[] temp = new string[2];
            temp[0] = "mainManager";
            temp[1] = "subscreen1";
            tObj = GameObject.Find("ScreenManagerHandler");
            if (tObj != null)
            {
                tObj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(temp);
            }
            SoundManager.instance.NormalButtonSoundEvent();
            _subScreenManager.closeScreenManager();
            _subScreenManager.subScreenDelegate = null;
            if (gameManager.instance.scrollCam == null)
            {
                gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
            }
            gameManager.instance.scrollCam.SetActive(true);
        }
        else if (item.name == "BackButtonNoCoin")
        {
            string[] temp = new string[2];
            temp[0] = "mainManager";
            temp[1] = "subscreen1";
            tObj = GameObject.Find("ScreenManagerHandler");
            if (tObj != null)
            {
                tObj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(temp);
            }
            SoundManager.instance.NormalButtonSoundEvent();
            _subScreenManager.closeScreenManager();
            _subScreenManager.subScreenDelegate = null;
            if (gameManager.instance.scrollCam == null)
            {
                gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
            }
            gameManager.instance.scrollCam.SetActive(true);
        }

        // Runs after every delegate event, including purchases, closes and names that match no
        // branch.
        dataStorageInDeviceManager.instance.DataFromDevice(false);
    }
}
