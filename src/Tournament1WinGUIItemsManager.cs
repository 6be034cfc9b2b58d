/*
 * Shows the first-place result of a won tournament. On wake it always hides the banner ad; only
 * when the object carries the runtime clone name does it request a full-screen ad, mark background
 * ads active and report the screen and a tournament success event built from the current
 * tournament name. Start fills the reward label from the selected tournament's first-win amount
 * and the coin label from the player's total. Once the manager has settled, selections are
 * forwarded to the screen manager's sub-screen delegate.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tournament1WinGUIItemsManager : GUIItemsManager
{
    public Text _gRewardCoinObj;
    public Text _gCoinObj;
    bool isAdHeadRemoved;

    void Awake()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, "");

        // Ads and analytics fire only for the instance named "Tournament1WinScreen(Clone)"; a copy
        // under any other name just hides the banner.
        if (transform.name == "Tournament1WinScreen(Clone)")
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3");
            ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "LevelComplete");
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "TournamentMode_" + gameManager.instance._CurrentTurnament + "_Succeeded");
        }
    }
    void Start()
    {
        isAdHeadRemoved = false;
        Init();
        Debug.Log("Tournament1WinGUIItemsManager");
        // The row index comes from SelectedTournamentIndex, which the tournament list sets when a
        // tournament is entered; an index outside TournamentStatusData throws here.
        _gRewardCoinObj.GetComponent<Text>().text = TournamentManager.instance.TournamentStatusData[TournamentManager.instance.SelectedTournamentIndex]._iWinningAmountFirst.ToString();
        _gCoinObj.GetComponent<Text>().text = gameManager.instance.TotalCoin.ToString();
    }
    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (_screenManager.subScreenDelegate != null)
            {
                _screenManager.subScreenDelegate(item);
            }
        }
    }
    public override void OnEntryAnimationCompleted()
    {
    }
    public override void OnExitAnimationCompleted()
    {
        RemoveAdHead();
    }
    public override void OnBackButton()
    {
        SoundManager.instance.NormalButtonSoundEvent();
        _screenManager.userdata = "HomeScreenButton";
        _screenManager.LoadScreen("LoadingEvlatecScreen");

        RemoveAdHead();

    }
    void RemoveAdHead()
    {
        // The flag turns every call after the first into a no-op, since both the exit animation
        // and the back button reach this method.
        if (isAdHeadRemoved == true)
            return;
        isAdHeadRemoved = true;
    }
}
