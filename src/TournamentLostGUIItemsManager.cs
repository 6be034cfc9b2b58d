/*
 * Runs the tournament-lost screen. On Awake it hides banner ads and, for the screen named
 * "Tournament1LostScreen(Clone)", requests a full-screen ad and sends analytics. Escape loads
 * scene 1, and item selections go to the screen manager's delegate. When the exit animation ends,
 * it asks the game manager for a full-screen ad.
 */
using UnityEngine;

public class TournamentLostGUIItemsManager : GUIItemsManager 
{
    private void Awake()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, "");
        // Unity adds "(Clone)" to instantiated prefab names, so this exact match limits the ad and
        // analytics to that one screen instance.
        if (this.transform.name == "Tournament1LostScreen(Clone)")
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3");
            ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "LevelFail");
            // The event name embeds the current tournament; for tournament 2 it reads
            // "TournamentMode_2_Failed".
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "TournamentMode_" + gameManager.instance._CurrentTurnament + "_Failed");
        }
    }
    private bool isAdHeadRemoved;
    void Start()
    {
        isAdHeadRemoved = false;
        Init();
    }
    
	// Update is called once per frame
	void Update () 
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("home");
            Application.LoadLevel(1);
        }
	}

    public override void OnSelectedEvent(GUIItem item)
    {
        // Selections are dropped until the manager is Settled, and also when no delegate is set.
        if (this.meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (_screenManager.subScreenDelegate != null)
                _screenManager.subScreenDelegate(item);

        }
    }
    
    public override void OnEntryAnimationCompleted()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, "");
    }
    
    // called when exit animation is finished
    public override void OnExitAnimationCompleted()
    {
        RemoveAdHead();

        gameManager.instance.OnShowFullAds(true, 3);
    }

    private void RemoveAdHead()
    {
        // After the first call sets the flag, later calls return here.
        if (isAdHeadRemoved == true)
            return;

        isAdHeadRemoved = true;
    }
}
