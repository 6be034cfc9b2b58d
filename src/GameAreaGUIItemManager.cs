/*
 * Runs the in-match HUD. Start shows the stamina bars and copies the scores, sets and names from
 * scoreManager and gameManager into two parallel label sets: one laid out for ads, one for when
 * ads are removed. After the entry animation, doFunction prepares play according to gameManager's
 * state, and CheckInternet reveals the label set that matches the "ISADSRemoved" preference. Pause
 * and back both hide the stamina bars, load the pause screen and put the game into pauseState,
 * unless a set-winner popup is on screen. Leaving the screen hides the banner ads.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Custom class to handle the game area screen
/// </summary>
public class GameAreaGUIItemManager : GUIItemsManager
{
    /// <summary>
    /// Instantiated by doFunction in the None state, or in rematch when no object tagged "CameraUi"
    /// exists.
    /// </summary>
    public GameObject staminacameraPrefab;
    public GameObject staminaCam;
    /// <summary>
    /// Each "Ads" label and its "AdsRemoved" twin get the same text in Start, and CheckInternet
    /// decides which twin's object becomes visible.
    /// </summary>
    public Text AINameAds;
    public Text PlayerNameAds;
    public Text playerSetAds;
    public Text aiSetAds;
    public Text playerScoreAds;
    public Text aiScoreAds;
    public Text AINameAdsRemoved;
    public Text PlayerNameAdsRemoved;
    public Text playerSetAdsRemoved;
    public Text aiSetAdsRemoved;
    public Text playerScoreAdsRemoved;
    public Text aiScoreAdsRemoved;
    public Text aistaminaAds;
    public Text playerstaminaAds;

    /// <summary>
    /// Only CheckInternet activates these objects, while the Text fields above are only written.
    /// </summary>
    public GameObject AINameAdsObj;
    public GameObject PlayerNameAdsObj;
    public GameObject playerSetAdsObj;
    public GameObject aiSetAdsObj;
    public GameObject playerScoreAdsObj;
    public GameObject aiScoreAdsObj;
    public GameObject AINameAdsRemovedObj;
    public GameObject PlayerNameAdsRemovedObj;
    public GameObject playerSetAdsRemovedObj;
    public GameObject aiSetAdsRemovedObj;
    public GameObject playerScoreAdsRemovedObj;
    public GameObject aiScoreAdsRemovedObj;
    public GameObject AiScoreAdsBG;
    public GameObject PlayerScoreAdsBG;
    public GameObject AiScoreAdsRemovedBG;
    public GameObject PlayerScoreAdsRemovedBG;
    public GameObject PauseButtonAds;
    public GameObject PauseButtonAdsRemoved;
    /// <summary>
    /// Reset to false in Start and set once by RemoveAdHead, whose guard makes any later call do
    /// nothing.
    /// </summary>
    private bool isAdHeadRemoved;
    #region OVERRIDDEN_MONOBEHAVIOUR_METHODS

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        // Awake runs before Start, so the full background ad is turned off and the "Gameplay"
        // analytics screen is sent before the HUD is filled.
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "Gameplay", null);
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    private void Start()
    {
        // The bars are shown on entry, then hidden by pause or back and shown again by the rematch
        // and resume branches of doFunction.
        scoreManager.instance.AIStaminaObj.SetActive(true);
        playerControlScript.instance.playerStaminObj.SetActive(true);
        scoreManager.instance.AIStaminaEmptyBar.SetActive(true);
        playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(true);
        isAdHeadRemoved = false;
        Init();
        // The values are copied once here, and nothing in this class refreshes these labels
        // afterwards.
        playerScoreAds.GetComponent<Text>().text = scoreManager.instance._pscore.ToString();
        playerSetAds.GetComponent<Text>().text = scoreManager.instance._pset.ToString();
        aiSetAds.GetComponent<Text>().text = scoreManager.instance._aiset.ToString();
        aiScoreAds.GetComponent<Text>().text = scoreManager.instance._aiscore.ToString();
        PlayerNameAds.GetComponent<Text>().text = gameManager.instance.PlayerName;
        AINameAds.GetComponent<Text>().text = gameManager.instance.AIname;


        playerScoreAdsRemoved.GetComponent<Text>().text = scoreManager.instance._pscore.ToString();
        playerSetAdsRemoved.GetComponent<Text>().text = scoreManager.instance._pset.ToString();
        aiSetAdsRemoved.GetComponent<Text>().text = scoreManager.instance._aiset.ToString();
        aiScoreAdsRemoved.GetComponent<Text>().text = scoreManager.instance._aiscore.ToString();
        PlayerNameAdsRemoved.GetComponent<Text>().text = gameManager.instance.PlayerName;
        AINameAdsRemoved.GetComponent<Text>().text = gameManager.instance.AIname;


        // The stamina labels carry the names of the two sides, not stamina numbers.
        aistaminaAds.GetComponent<Text>().text = gameManager.instance.AIname;
        playerstaminaAds.GetComponent<Text>().text = gameManager.instance.PlayerName;

        // The top banner is requested only after every label has been filled.
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, "", null);
    }

    #endregion

    #region OVERRIDDEN_GUIITEMS_MANAGER_METHODS
    /// <summary>
    /// Raises the selected event.
    /// </summary>
    /// <param name="item">Item.</param>
    public override void OnSelectedEvent(GUIItem item)
    {
        // Taps are ignored in any manager state other than Settled.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            // Both pause button variants take this same path, and CheckInternet shows at most one
            // of them.
            if (item.name == "PauseButtonGameAds" || item.name == "PauseButtonGameAdsRemoved")
            {
                // Pause is blocked while an instance of the set-winner popup prefab exists, found
                // by its clone name.
                if (GameObject.Find("SetWinnerPopUp(Clone)") == null)
                {
                    scoreManager.instance.AIStaminaObj.SetActive(false);
                    playerControlScript.instance.playerStaminObj.SetActive(false);
                    scoreManager.instance.AIStaminaEmptyBar.SetActive(false);
                    playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(false);
                    _screenManager.LoadScreen("PauseScreenGamePlay");

                    gameManager.instance.gameStateFunction(gameManager.State.pauseState);
                    SoundManager.instance.NormalButtonSoundEvent();
                    RemoveAdHead();
                }
            }
        }
    }

    /// <summary>
    /// Raises the entry animation completed event.
    /// </summary>
    public override void OnEntryAnimationCompleted()
    {
        // Play is set up before the label set is chosen, and the break-point popup is enabled
        // last.
        doFunction();
        CheckInternet();

        scoreManager.instance.EnablingBreakPointPopUp();
    }

    /// <summary>
    /// Raises the exit animation completed event.
    /// </summary>
    public override void OnExitAnimationCompleted()
    {
        // Invoke looks up RemoveAdHead by its string name after a delay of one frame's duration in
        // seconds, so renaming that method breaks this call without any compile error.
        Invoke("RemoveAdHead", Time.deltaTime);
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, "", null);
    }

    #endregion

    #region PRIVATE_METHODS


    /// <summary>
    /// Does the function.
    /// </summary>
    private void doFunction()
    {
        // The local named Text hides the UI Text type inside this method, and it must not be null
        // in the three handled states because each of them writes isExhibitionText.
        TextManager Text = this.gameObject.GetComponent("TextManager") as TextManager;

        // Any other state gets no setup here, but scoreUpdation below still runs.
        switch (gameManager.instance.gameState)
        {
            case gameManager.State.None:

                // A fresh match always creates a new stamina camera and a training ball.
                staminaCam = (GameObject)Instantiate(staminacameraPrefab);
                ballGenerator.instance.generateBallTraining();
                Text.isExhibitionText = true;

                break;
            case gameManager.State.rematchState:
                // A rematch reuses an existing "CameraUi" object so that a second stamina camera
                // is not created.
                staminaCam = GameObject.FindGameObjectWithTag("CameraUi");
                if (staminaCam == null)
                {
                    staminaCam = (GameObject)Instantiate(staminacameraPrefab);
                }
                scoreManager.instance.AIStaminaObj.SetActive(true);
                playerControlScript.instance.playerStaminObj.SetActive(true);
                scoreManager.instance.AIStaminaEmptyBar.SetActive(true);
                playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(true);
                ballGenerator.instance.generateBallTraining();
                Text.isExhibitionText = true;
                break;
            case gameManager.State.resumeState:
                scoreManager.instance.AIStaminaObj.SetActive(true);
                playerControlScript.instance.playerStaminObj.SetActive(true);
                scoreManager.instance.AIStaminaEmptyBar.SetActive(true);
                playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(true);
                // Resume tells gameManager to resume again and generates no new ball.
                gameManager.instance.gameStateFunction(gameManager.State.resumeState);
                Text.isExhibitionText = true;
                break;
        }


        // This runs for every game state, including those the switch does not handle.
        TextManager.instance.scoreUpdation();
    }

    /// <summary>
    /// Raises the back button event.
    /// </summary>
    public override void OnBackButton()
    {
        // Same steps as the pause button, but with no button sound, and RemoveAdHead runs even
        // when the popup blocks the pause.
        if (GameObject.Find("SetWinnerPopUp(Clone)") == null)
        {
            scoreManager.instance.AIStaminaObj.SetActive(false);
            playerControlScript.instance.playerStaminObj.SetActive(false);
            scoreManager.instance.AIStaminaEmptyBar.SetActive(false);
            playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(false);
            _screenManager.LoadScreen("PauseScreenGamePlay");

            gameManager.instance.gameStateFunction(gameManager.State.pauseState);
        }
        RemoveAdHead();
    }

    public void CheckInternet()
    {
        // A missing key reads as 0 and shows the ad layout, while values other than 0 and 1 show
        // neither set. Nothing is deactivated here, so a second call after the preference changes
        // leaves both sets active.
        if (PlayerPrefs.GetInt("ISADSRemoved") == 0)
        {
            AiScoreAdsBG.SetActive(true);
            PlayerScoreAdsBG.SetActive(true);
            PauseButtonAds.SetActive(true);
            AINameAdsObj.SetActive(true);
            PlayerNameAdsObj.SetActive(true);
            playerSetAdsObj.SetActive(true);
            aiSetAdsObj.SetActive(true);
            playerScoreAdsObj.SetActive(true);
            aiScoreAdsObj.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("ISADSRemoved") == 1)
        {
            // This is the layout used after ads have been removed, mirroring the objects in the
            // branch above.
            AiScoreAdsRemovedBG.SetActive(true);
            PlayerScoreAdsRemovedBG.SetActive(true);
            PauseButtonAdsRemoved.SetActive(true);
            AINameAdsRemovedObj.SetActive(true);
            PlayerNameAdsRemovedObj.SetActive(true);
            playerSetAdsRemovedObj.SetActive(true);
            aiSetAdsRemovedObj.SetActive(true);
            playerScoreAdsRemovedObj.SetActive(true);
            aiScoreAdsRemovedObj.SetActive(true);
        }
    }

    /// <summary>
    /// The only effect is to set isAdHeadRemoved, and only the first call changes it.
    /// </summary>
    private void RemoveAdHead()
    {
        if (isAdHeadRemoved)
        {
            return;
        }
        isAdHeadRemoved = true;
    }
    #endregion
}
