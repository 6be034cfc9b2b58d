/*
 * Runs the tournament screen from the tournament selected in TournamentManager. On Start it shows
 * that tournament's name sprite and set-of-match count and binds the canvas to the main camera. It
 * then drives the TournamentDelegate on the main camera according to gameManager's state: it
 * creates a new tournament, advances after a win, or handles a loss. The play button resets the
 * score counters, loads the game screen through a loading screen and destroys this object. The
 * back button and OnBackButton both tear down the tournament, the objects tagged CrossObj and the
 * AI, then return to the tournament list.
 */
using UnityEngine;


public class TournamentScreenGUIItemManager : GUIItemsManager
{
    public GameObject _gTournamentObj;
    public GameObject _gSetOfMatchValueObj;
    void Start()
    {
        Init();
        // Both labels read the same TournamentStatusData entry, chosen by SelectedTournamentIndex.
        _gTournamentObj.GetComponent<UnityEngine.UI.Image>().sprite = TournamentManager.instance.TournamentStatusData[TournamentManager.instance.SelectedTournamentIndex]._tTournamentNmaeTexture;
        _gSetOfMatchValueObj.GetComponent<UnityEngine.UI.Text>().text = TournamentManager.instance.TournamentStatusData[TournamentManager.instance.SelectedTournamentIndex]._iSetOfMatch.ToString();
        GetComponent<Canvas>().worldCamera = Camera.main;
        // Places the canvas one unit in front of the main camera.
        GetComponent<Canvas>().planeDistance = 1f;
        // Runs only after the labels are filled, and reads gameManager state left by the previous
        // screen.
        doFunction();
    }
	public override void OnSelectedEvent(GUIItem item)
	{
        // Button presses are ignored until the manager reaches the Settled state.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "PlayButtonTournament")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "TournamentMode_" + gameManager.instance._CurrentTurnament + "_Started");
                SoundManager.instance.NormalButtonSoundEvent();
                // Clears match wins and set counts for both player and AI so the tournament match
                // starts from zero.
                scoreManager.instance.PlayerwinCount = 0;
                scoreManager.instance.AIwinCount = 0;
                scoreManager.instance._aiset = 0;
                scoreManager.instance._pset = 0;

                // The target screen name goes into userdata before the loading screen is opened.
                _screenManager.userdata = "GameAreaScreenTournament";
                _screenManager.LoadScreen("LoadingEvlatecScreen");

                (Camera.main.GetComponent("TournamentDelegate") as TournamentDelegate).onPlay();
                // The delegate has already been told to play, so this screen object is no longer
                // needed.
                Destroy(this.gameObject);
            }
            else if (item.name == "BackButtonTournament")
            {
                SoundManager.instance.NormalButtonSoundEvent();
                TournamentDelegate _tDelegatefun = (Camera.main.GetComponent("TournamentDelegate") as TournamentDelegate);
                _tDelegatefun.destroyTournament();
                // Every object tagged CrossObj is destroyed along with the tournament.
                foreach (GameObject _g in GameObject.FindGameObjectsWithTag("CrossObj"))
                {
                    Destroy(_g);
                }
                _tDelegatefun.enabled = false;
                Destroy(AIManager.instance.ai);
                _screenManager.LoadScreen("TournamentListScreen");
            }
        }
	}
    public override void OnEntryAnimationCompleted()
    {
    }

    void doFunction()
    {
        TournamentDelegate _tDelegatefun = (Camera.main.GetComponent("TournamentDelegate") as TournamentDelegate);
        // Any state other than these three falls to default and does nothing.
        switch (gameManager.instance.gameState)
        {
            case gameManager.State.None:
                _tDelegatefun.enabled = true;
                _tDelegatefun._TournamentType = TournamentManager.instance.SelectedTournamentIndex;
                _tDelegatefun.CreateTournament();
                break;
            case gameManager.State.tournamentNextMatch:
                Destroy(AIManager.instance.ai.gameObject);
                scoreManager.instance.PlayerwinCount = 0;
                scoreManager.instance.AIwinCount = 0;
                ballGenerator.instance.serveChange = 0;
                scoreManager.instance.totalSet = 0;
                // Sets the state back to None once the counters are cleared, before the delegate
                // moves the player forward.
                gameManager.instance.gameState = gameManager.State.None;
                _tDelegatefun.OnPlayerProgressMatch();
                // Lowers totalGamePlayed by one after moving to the next match.
                gameManager.instance.totalGamePlayed--;
                break;
            case gameManager.State.tournamentLostMatch:
                Destroy(AIManager.instance.ai.gameObject);
                scoreManager.instance.PlayerwinCount = 0;
                scoreManager.instance.AIwinCount = 0;
                ballGenerator.instance.serveChange = 0;
                scoreManager.instance.totalSet = 0;
                gameManager.instance.gameState = gameManager.State.None;
                _tDelegatefun.OnPlayerLostMatch();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Does the same teardown as the BackButtonTournament press, but without the Settled check.
    /// </summary>
    public override void OnBackButton()
    {
        SoundManager.instance.NormalButtonSoundEvent();
        TournamentDelegate _tDelegatefun = (Camera.main.GetComponent("TournamentDelegate") as TournamentDelegate);
        _tDelegatefun.destroyTournament();
        foreach (GameObject _g in GameObject.FindGameObjectsWithTag("CrossObj"))
        {
            Destroy(_g);
        }
        _tDelegatefun.enabled = false;
        Destroy(AIManager.instance.ai);
        _screenManager.LoadScreen("TournamentListScreen");
    }
}
