/*
 * Runs one tournament from creation to the result screen. CreateTournament spawns the camera
 * prefab for _TournamentType, and that camera spawns the bracket; the bracket's TournamentHandler
 * registers itself here, and Update keeps calling Init until it has. During play the handler
 * reports opponents, onPlay hides the bracket, a win advances the bracket and a loss ends the
 * tournament. OnTournamentComplete tears the bracket down, fires the win or lost callback and
 * opens a sub-screen whose home buttons return to the main screen.
 */
using UnityEngine;

public class TournamentDelegate : MonoBehaviour
{

    public delegate void ontournamentComplete();
    public ontournamentComplete tournamentcompleteCallBack;
    public ontournamentComplete tournamentLostCallBack;

    public GameObject[] _TournamentCameras;
    public int _TournamentType;

    public TournamentHandler _TournamentHandlerScr;

    private GameObject mCurCamObject;
    public bool mbPlayerLost;

    public ScreenManager mainScreenManager;
    public GameObject _SubScreenManagerPrefab;
    private ScreenManager mSubScreenManager;

    /// <summary>
    /// Sets per match for the selected tournament type, read at creation and passed to every match
    /// that is started.
    /// </summary>
    private int misetCount = 0;
    #region create_destroy_tournament
    public void CreateTournament()
    {
        // Counted even when _TournamentType is neither 0 nor 1, in which case nothing is spawned.
        gameManager.instance.tournamentNumPlayed++;
        if (_TournamentType == 0)
        {   
            mCurCamObject = 
                Instantiate(_TournamentCameras[0]);

            mCurCamObject.GetComponent<TournamentCamera>()._TournamentDelegate = this;
            misetCount = TournamentManager.instance.TournamentStatusData[0]._iSetOfMatch;
            // Clearing mbInit makes Update retry Init every frame until the handler's Start has
            // filled _TournamentHandlerScr.
            mbInit = false;
        }
        else if (_TournamentType == 1)
        {
            mCurCamObject = 
                Instantiate(_TournamentCameras[1]);

            mCurCamObject.GetComponent<TournamentCamera>()._TournamentDelegate = this;
            misetCount = TournamentManager.instance.TournamentStatusData[1]._iSetOfMatch;
            mbInit = false;
        }   
    }

    public void destroyTournament()
    {
        if (mCurCamObject != null)
        {
            Destroy(mCurCamObject);
            mCurCamObject = null;
        }
        if (_TournamentHandlerScr)
        {
            Destroy(_TournamentHandlerScr.gameObject);
            _TournamentHandlerScr = null;
        }
    }

    #endregion
    private void Start()
    {
    }

    string currentOpponent = "NoOpponent";
    #region delegate_functions_of_match


    public void OnMatchBetweenPlayerAndAIType(string pAIType)
    {
        if (gameManager.instance._TournamentfromStart)
        {
            currentOpponent = "NoOpponent";
            gameManager.instance._TournamentfromStart = false;
        }
        // An opponent equal to the last one starts no match, so a repeated report of the same pair
        // is ignored; _TournamentfromStart clears this memory so that a new tournament's first
        // opponent always plays.
        if (currentOpponent != pAIType) {
            Debug.Log("Match against AI: " + pAIType);
            gameManager.instance.tournamentMode(pAIType, misetCount);
            currentOpponent = pAIType;
        }
        
    }

    public void onPlay()
    {
        if (mCurCamObject != null)
        {
            mCurCamObject.SetActive(false);
        }
        if (_TournamentHandlerScr != null)
        {
            _TournamentHandlerScr.gameObject.SetActive(false);
        }
    }

    public void OnPlayerProgressMatch()
    {
        if (mCurCamObject != null)
        {
            mCurCamObject.SetActive(true);

        }
        if (_TournamentHandlerScr != null)
        {
            _TournamentHandlerScr.gameObject.SetActive(true);
            // PlayerWon advances the bracket, which either reports the player's next opponent or
            // completes the tournament.
            _TournamentHandlerScr.PlayerWon();
        }
    }

    
    public void OnPlayerLostMatch()
    {
        if (mCurCamObject != null)
        {
            mCurCamObject.SetActive(true);
        }
        if (_TournamentHandlerScr != null)
        {
            _TournamentHandlerScr.gameObject.SetActive(true);
            // Set before completion so OnTournamentComplete picks the lost screen; with no handler
            // registered, nothing happens.
            mbPlayerLost = true;
            OnTournamentComplete();
        }
    }

    #endregion

    #region functions_for_handling_complete_tournament


    /// <summary>
    /// Starts true so Update does nothing before CreateTournament.
    /// </summary>
    bool mbInit = true;
	private void Init () {
		if (_TournamentHandlerScr != null)
        {
            _TournamentHandlerScr.Init();
            mbInit = true;
        }
	}

    public void SubScreenDelegate(GUIItem item)
    {
        // Only the two home buttons are handled; other sub-screen items are ignored.
        if( item.name == "HomeButtonWinT1" ||
            item.name == "HomeButtonLostT1")
        {
            GameObject ball= GameObject.Find("trainingBall(Clone)");
            gameManager.instance.ballPauseState = null;
            if (ball!=null)
            {
                Destroy(ball);
            }
            mainScreenManager.LoadScreen("HomeScreenButton");
            GUICamRot.instance.enabled = true;
            if (mSubScreenManager)
            {
                mSubScreenManager.closeScreenManager();
            }
            mainScreenManager.EnableInput();
        }
    }

    public void OnTournamentComplete()
    {
        destroyTournament();
        // Destroying the bracket does not remove unparented spawns such as the crosses
        // TournamentSectionObject creates; objects tagged CrossObj are cleared here.
        GameObject[] objectToDestroy = GameObject.FindGameObjectsWithTag("CrossObj");
        foreach (GameObject item in objectToDestroy)
        {
            Destroy(item);
        }
        // Main input stays off until a home button on the sub-screen turns it back on in
        // SubScreenDelegate.
        mainScreenManager.DisableInput();
        string subScreenName = "Tournament1WinScreen";
        Debug.Log(mbPlayerLost);
        if (!mbPlayerLost)
        {
            Debug.Log("TournamentWinCalled");
            subScreenName = "Tournament1WinScreen";
            if (tournamentcompleteCallBack != null)
            {
                tournamentcompleteCallBack();
            }
            // Only a win updates TournamentManager, which pays the reward and saves.
            TournamentManager.instance.setTournamentStatus();
        }
        else
        {
            Debug.Log("TournamentLostCalled");
            subScreenName = "Tournament1LostScreen";
            if (tournamentLostCallBack != null)
            {
                tournamentLostCallBack();
            }
        }

        GameObject go = Instantiate(_SubScreenManagerPrefab);
        mSubScreenManager = go.GetComponent<ScreenManager>();
        mSubScreenManager.defaultScreen = subScreenName;
       // Button clicks on the spawned win or lost screen come back to SubScreenDelegate.
       mSubScreenManager.subScreenDelegate = SubScreenDelegate;
    }

    #endregion

    void Update()
    {
        if (!mbInit)
        {
            Init();
        }
    }
 }
