/*
 * Acts as the scene's central controller and is reachable through the static instance. Each mode
 * entry point (evlatecMode, exhibitionMode, tournamentMode, challengeMode) spawns the opponent or
 * machine, then calls selectedgameMode. That shared step resets scores, player stats and the
 * camera, and turns off the orbiting menu camera. UI code then drives the match through
 * gameStateFunction, which pauses, resumes, restarts or abandons it per mode. Pausing reaches the
 * ball through the shared ballPauseState delegate. Shop, in-app, rating and daily-bonus callbacks
 * add to TotalCoin, and most of them follow with DataFromDevice(false).
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gameManager : MonoBehaviour
{
    [HideInInspector] public string _CurrentPlayRank, _CurrentTurnament;
    public GameObject tournamentAIPrefab, machineprefab, ai, machine, AIStaminaObj;
    /// <summary>
    /// Ball scripts are signalled through this delegate type: true pauses and false resumes. The
    /// ballPauseState field is set to null on give-up and rematch, which drops every subscriber at
    /// once.
    /// </summary>
    public delegate void stopBallOnPause(bool status);
    GameObject[] selectforDeletion, selectfordeletionShadow;
    public GameObject stadium1, stadium2, stadium3;
    public gameComponent gameComponentVar;
    public ballGenerator ball_generator;
    public scoreManager scoreManagerVar;
    smashTargetScript smashTargetScriptVar;
    public AIManager aimanagerVar;
    GUICamRot guicamRotVar;
    public playerControlScript playercontrolScrVar;
    public userInput user_Input;
    public dataStorageInDeviceManager dataStorageInDeviceManagerVar;
    public Vector3 aiPositionGameManager;
    public string[] exhibitionAIName;
    public Sprite[] profilePlayerPic;
    /// <summary>
    /// TotalCoin is the balance that purchases, the daily bonus and rating the app add to.
    /// PlayerProfilePicIndex is a zero-based index into profilePlayerPic.
    /// </summary>
    public int tournamentNumPlayed, totalChallengePlayed, totalexhibitionPlayed, totalprofunPlayed, totalGamePlayed, totalGameWin, breakPointCount, BreakpointSucess, rewardCoin, TotalCoin, shopPlayerPowerBarValue, ShopPlayerSpeedBarValue, ShopPlayerStaminaBarValue, shopPlayerCoinReq, shopSpeedCoinReq, shopStaminaCoinReq, shopStadium1CoinReq, shopStadium2CoinReq, stadium2Value, stadium3Value, evlatecHighScore, challenge1totalPlayed, challenge2totalPlayed, challenge3totalPlayed, challenge4totalPlayed, challenge5totalPlayed, challenge6totalPlayed, challenge7totalPlayed, challenge8totalPlayed, stadiumActiveValue, challengeWinCount,tournamentWinCount,exhibitionWinCount, PlayerProfilePicIndex, NoofshopCoinBuy, NoofStaminaBuyPause, sound, sfx, checksceneloaded2, checksceneloaded3, currentStadium;
    private int stadiumCount, difficultyValue;
    private string AIName;
    public int[] buyCoinReq;
    public Vector3 resetCamPosition, resetCamRotation;
    public Sprite PlayerPic, AIpic;
    public string PlayerName, AIname;
    public GameObject scrollCam;
    public enum mode { trainingMode, evlatecMode, exhibitionMode, tournamentMode, challengeMode }
    public mode gameMode;
    public stopBallOnPause ballPauseState;
    public int gameCompleted , requireNoofrateApp;
    public bool _TournamentfromStart;
    int mihomescreenAdsCounter, mipauseScreenAdsCounter;
    public GUIItemsManager mCurManager;
    public enum State
    {
        resumeState
                , pauseState
                , rematchState
                , giveUpState
                , None
                , tournamentNextMatch
                , tournamentLostMatch
    }
    /// <summary>
    /// Holds the last state passed to gameStateFunction. Give-up returns it to None, while pause,
    /// resume and rematch leave it as set.
    /// </summary>
    public State gameState;
    public static gameManager instance;
    public GameObject mainCam;
    public GameObject tempObj;
    int i;
    /// <summary>
    /// instance is assigned in Awake so other scripts can use it from their own Start.
    /// PlayerPrefs.GetInt returns 0 for a missing key, so only a first launch gets the 20000
    /// starting coins before the OneTym flag is stored.
    /// </summary>
    void Awake()
    {
        instance = this;
        if (PlayerPrefs.GetInt("OneTym") == 0)
        {
            TotalCoin = 20000;
            PlayerPrefs.SetInt("OneTym", 1);
        }

    }
    /// <summary>
    /// fixedDeltaTime 0.008333334 is 1/120 s, giving 120 physics steps per second against a 60 fps
    /// render target. The GUICamRot orbit therefore advances 7/120 degree per step. Device data is
    /// loaded before ApplyAvatar so the stored picture index is available.
    /// </summary>
    void Start()
    {
        gameState = State.None;
        guicamRotVar = Camera.main.gameObject.GetComponent("GUICamRot") as GUICamRot;
        aiPositionGameManager = tournamentAIPrefab.transform.position;
        Application.targetFrameRate = 60;
        Time.fixedDeltaTime = 0.008333334f;
        dataStorageInDeviceManagerVar.DataFromDevice(true);
        SoundManager.instance.SoundStatefunction(SoundManager.soundstateInGame.gui);
        ApplyAvatar();
        PlayerPic = profilePlayerPic[PlayerProfilePicIndex];
    }
    #region gameStateMachine
    /// <summary>
    /// Stores the requested state and then dispatches on it per mode. Training and evlatec modes
    /// pause by disabling the machine and input scripts directly. The AI modes (exhibition,
    /// tournament, challenge) share pausegamePlay, resumegamePlay, rematchgameplay and
    /// giveUpgamePlay. Rematch does nothing in training or evlatec mode.
    /// </summary>
    public void gameStateFunction(State currntGameState)
    {
        gameState = currntGameState;
        switch (gameState)
        {
            case State.pauseState:
                switch (gameMode)
                {
                    case mode.trainingMode: machineScripts.instance.enabled = false;
                        // The delegate is invoked only while a training ball exists, since there
                        // is no ball to pause otherwise.
                        if (trainingBallScript.instance != null)
                        {
                            ballPauseState.Invoke(true);
                        }
                        user_Input.enabled = false;
                        break;
                    case mode.evlatecMode: machineScripts.instance.enabled = false;
                        smashTargetScript.instance.enabled = false;
                        if (trainingBallScript.instance != null)
                        {
                            ballPauseState.Invoke(true);
                        }
                        user_Input.enabled = false;
                        break;
                    case mode.exhibitionMode: pausegamePlay();
                        break;
                    case mode.tournamentMode: pausegamePlay();
                        break;
                    case mode.challengeMode: pausegamePlay();
                        break;
                }
                break;
            case State.resumeState:
                switch (gameMode)
                {
                    case mode.trainingMode: machineScripts.instance.enabled = true;
                        if (trainingBallScript.instance != null)
                        {
                            ballPauseState.Invoke(false);
                        }
                        user_Input.enabled = true;
                        break;
                    case mode.evlatecMode: machineScripts.instance.enabled = true;
                        smashTargetScript.instance.enabled = true;
                        if (trainingBallScript.instance != null)
                        {
                            ballPauseState.Invoke(false);
                        }
                        user_Input.enabled = true;
                        break;
                    case mode.exhibitionMode: resumegamePlay();
                        break;
                    case mode.tournamentMode: resumegamePlay();
                        break;
                    case mode.challengeMode: resumegamePlay();
                        break;
                }
                break;
            case State.rematchState:
                switch (gameMode)
                {
                    case mode.exhibitionMode: rematchgameplay();
                        break;
                    case mode.tournamentMode: rematchgameplay();
                        break;
                    case mode.challengeMode: rematchgameplay();
                        break;
                }
                break;
            case State.giveUpState:
                // Abandoning any mode re-enables the orbiting menu camera that selectedgameMode
                // turned off.
                guicamRotVar.enabled = true;
                switch (gameMode)
                {
                    case mode.trainingMode: 
                        // The delegate is cleared before the balls are destroyed so it no longer
                        // points at their handlers.
                        ballPauseState = null;
                        Destroy(machine);
                        selectforDeletion = GameObject.FindGameObjectsWithTag("Ball");
                        foreach (GameObject selectingObj in selectforDeletion)
                        {
                            Destroy(selectingObj.gameObject);
                        }
                        userInput.instance.enabled = false;
                        break;
                    case mode.evlatecMode: 
                        ballPauseState = null;
                        Destroy(machine);
                        selectforDeletion = GameObject.FindGameObjectsWithTag("Ball");
                        foreach (GameObject selectingObj in selectforDeletion)
                        {
                            Destroy(selectingObj.gameObject);
                        }
                        userInput.instance.enabled = false;
                        if (smashTargetScript.instance.smashTarget != null)
                        {
                            // The first three smash targets are parked at (0, 1.5, 40), shrunk to
                            // 0.1 scale and have their board scripts disabled. smashTarget must
                            // hold at least three entries.
                            for (int i = 0; i < 3; i++)
                            {
                                smashTargetScript.instance.smashTarget[i].transform.position = new Vector3(0, 1.5f, 40);
                                smashTargetScript.instance.smashTarget[i].GetComponent<evlatecBoardScript>().enabled = false;
                                smashTargetScript.instance.smashTarget[i].transform.localScale = new Vector3(0.1f, 0.1f, 0.5f);
                            }
                        }
                        selectfordeletionShadow = GameObject.FindGameObjectsWithTag("Shadow");
                        foreach (GameObject selectingObj in selectfordeletionShadow)
                        {
                            Destroy(selectingObj.gameObject);
                        }
                        break;
                   case mode.exhibitionMode: giveUpgamePlay();
                        break;
                    case mode.tournamentMode: giveUpgamePlay();
                        break;
                    case mode.challengeMode: giveUpgamePlay();
                        break;
                }
                gameState = State.None;
                break;
        }
    }
    #endregion
    #region gameMode
    /// <summary>
    /// The machine is instantiated at the prefab's own position before smashTargetScript builds its
    /// targets and sound objects on it. timeScale is set to 1 last, after the common mode setup.
    /// </summary>
    public void evlatecMode()
    {
        user_Input.enabled = true;
        machine = Instantiate(machineprefab, machineprefab.transform.position, Quaternion.identity);
        smashTargetScriptVar = machine.GetComponent<smashTargetScript>();
        smashTargetScriptVar.createsmashTarget();
        smashTargetScriptVar.createSoundObj();
        user_Input.trainingModevalue(userInput.trainingMode.machineMode);
        selectedgameMode(gameManager.mode.evlatecMode);
        Time.timeScale = 1;
    }
    /// <summary>
    /// Returns the machine created by the latest evlatecMode call.
    /// </summary>
    public GameObject getmachineObj()
    {
        return machine.gameObject;
    }
    /// <summary>
    /// StadiumIndex, DifficultyIndex and MatchIndex all start at 1. Index 1 activates
    /// gameComponentVar.stadium[0] and deactivates every other entry. Index 2 shows stadium3,
    /// additively loading the "city" scene while stadium3 is unset. Index 3 shows stadium2, loading
    /// "stadium2" while that is unset. MatchIndex 2 reads match[1] as the number of sets.
    /// </summary>
    public void exhibitionMode(int StadiumIndex, int DifficultyIndex, int MatchIndex)
    {
        totalGamePlayed++;
        stadiumCount = gameComponentVar.stadium.Count;

        if (StadiumIndex == 1)
        {
            for (int i = 0; i < stadiumCount; i++)
            {
                if (i == StadiumIndex - 1)
                {
                    gameComponentVar.stadium[i].SetActive(true);
                }
                else
                {
                    gameComponentVar.stadium[i].SetActive(false);
                }
            }
        }
        else if (StadiumIndex == 2)
        {
            if (stadium3 == null)
            {
                SceneManager.LoadSceneAsync("city", LoadSceneMode.Additive);
                stadium1.SetActive(false);
                if (stadium2 != null)
                    stadium2.SetActive(false);
            }
            else
            {
                stadium3.SetActive(true);
                stadium1.SetActive(false);
                if (stadium2 != null)
                    stadium2.SetActive(false);
            }
            currentStadium = 2;
        }
        else if (StadiumIndex == 3)
        {
            if (stadium2 == null)
            {
                SceneManager.LoadSceneAsync("stadium2", LoadSceneMode.Additive);
                stadium1.SetActive(false);
                if (stadium3 != null)
                    stadium3.SetActive(false);
            }
            else
            {
                if (stadium3 != null)
                    stadium3.SetActive(false);
                stadium1.SetActive(false);
                stadium2.SetActive(true);
            }
            currentStadium = 3;
        }
        scoreManagerVar.totalSet = gameComponentVar.match[MatchIndex - 1];
        // Random.Range with int bounds excludes the maximum. Difficulty 1 therefore picks AI 0–2,
        // difficulty 2 picks 3–5, and difficulty 3 picks 7–9. Any other value keeps the previous
        // difficultyValue. exhibitionAIName needs at least ten names for difficulty 3.
        if (DifficultyIndex == 1)
        {
            difficultyValue = UnityEngine.Random.Range(0, 3);
        }
        if (DifficultyIndex == 2)
        {
            difficultyValue = UnityEngine.Random.Range(3, 6);
        }
        if(DifficultyIndex == 3)
        {
            difficultyValue = UnityEngine.Random.Range(7, 10);
        }
        AIName = exhibitionAIName[difficultyValue];
        aimanagerVar.generateAI(AIName);
        user_Input.trainingModevalue(userInput.trainingMode.aiMode);
        selectedgameMode(gameManager.mode.exhibitionMode);
        dataStorageInDeviceManagerVar.DataFromDevice(false);
    }
    /// <summary>
    /// Resets scores, serve and sets, then sets totalSet from setValue. The common setup runs
    /// before the AI is generated.
    /// </summary>
    public void tournamentMode(string Aitype, int setValue)
    {
        scoreManagerVar._aiscore = 0;
        scoreManagerVar._pscore = 0;
        ball_generator.serveChange = 0;

        scoreManagerVar.PlayerSet = 0;
        scoreManagerVar.AISet = 0;
        totalGamePlayed++;
        AIName = Aitype;
        scoreManagerVar.totalSet = setValue;
        selectedgameMode(gameManager.mode.tournamentMode);
        user_Input.trainingModevalue(userInput.trainingMode.aiMode);
        aimanagerVar.generateAI(AIName);
    }

    public void challengeMode(string ContestantName, int totalmatch)
    {
        totalGamePlayed++;
        AIName = ContestantName;
        scoreManagerVar.totalSet = totalmatch;
        selectedgameMode(gameManager.mode.challengeMode);
        user_Input.trainingModevalue(userInput.trainingMode.aiMode);
        aimanagerVar.generateAI(AIName);
        dataStorageInDeviceManagerVar.DataFromDevice(false);
    }
    /// <summary>
    /// Shared setup for every mode. The orbit camera is disabled so that placing the main camera at
    /// resetCamPosition and resetCamRotation is not overwritten on the next fixed step. Power,
    /// speed and stamina all restart at 100. PlayerPic is refreshed only for a nonzero
    /// PlayerProfilePicIndex. NetObj is looked up by the name "net_animation" each time a mode
    /// starts.
    /// </summary>
    void selectedgameMode(mode selectedgameModeVar)
    {
        guicamRotVar.enabled = false;
        scoreManager.instance.i = 0;
        scoreManager.instance.j = 0;
        scoreManagerVar._aiscore = 0;
        scoreManagerVar._pscore = 0;
        ball_generator.serveChange = 0;
        scoreManagerVar.PlayerSet = 0;
        scoreManagerVar.AISet = 0;
        if (PlayerProfilePicIndex != 0)
        {
            PlayerPic = profilePlayerPic[PlayerProfilePicIndex];
        }
        playercontrolScrVar.playerPower = 100;
        playercontrolScrVar.playerSpeed = 100;
        playercontrolScrVar.Playerstamina = 100;
        Camera.main.transform.position = resetCamPosition;
        Camera.main.transform.eulerAngles = resetCamRotation;
        gameMode = selectedgameModeVar;
        NetObj = GameObject.Find("net_animation");
    }
    #endregion
    #region GamePlayStateFunction
    /// <summary>
    /// Input is turned off only if it was on, and isUserControlActivated records that. Resume then
    /// re-enables input only when this pause disabled it, and an already-disabled input stays off.
    /// The ball is signalled only when ball_generator currently has one.
    /// </summary>
    void pausegamePlay()//Pause made
    {
        if (user_Input.enabled == true)
        {
            isUserControlActivated = true;
            user_Input.enabled = false;
        }
        AIController.instance.enabled = false;
        ball_generator.enabled = false;
        if(Camera.main.GetComponent<MoveCamera>()!= null)
        {
            MoveCamera.instance.enabled = false;
        }
        if (ball_generator.ball != null)
        {
            ballPauseState(true);
        }
    }
    /// <summary>
    /// Set by pausegamePlay and cleared by resumegamePlay. It stays true only between a pause that
    /// disabled input and the next resume.
    /// </summary>
    bool isUserControlActivated;
    void resumegamePlay()//Resume made
    {
        if (isUserControlActivated)
        {
            isUserControlActivated = false;
            user_Input.enabled = true;
        }
        AIController.instance.enabled = true;
        ball_generator.enabled = true;
        if (Camera.main.GetComponent<MoveCamera>() != null)
        {
            MoveCamera.instance.enabled = true;
        }
        if (ball_generator.ball != null)
        {
            ballPauseState(false);
        }
    }
    /// <summary>
    /// Ends an AI match. The AI, the current ball and the first "Shadow(Clone)" found are
    /// destroyed. Every score counter is zeroed, including totalSet and the static serveCount. The
    /// main camera goes back to ball_generator.camPosition. ball_generator is re-enabled because
    /// pausing disables it.
    /// </summary>
    void giveUpgamePlay()//give up Made
    {
        playercontrolScrVar.playerStaminaInitial();
        ball_generator.enabled = true;
        ballPauseState = null;
        Camera.main.transform.position = ball_generator.camPosition;
        Destroy(aimanagerVar.ai.gameObject);
        if (ball_generator.ball != null)
        {
            Destroy(ball_generator.ball.gameObject);
        }
        GameObject destroyShadow = GameObject.Find("Shadow(Clone)");
        if (destroyShadow != null)
        {
            Destroy(destroyShadow.gameObject);
        }
        scoreManagerVar.AIscore = 0;
        scoreManagerVar.AISet = 0;
        scoreManagerVar.AIwinCount = 0;
        scoreManagerVar.AIadvantage = 0;
        scoreManagerVar.Playerscore = 0;
        scoreManagerVar.PlayerSet = 0;
        scoreManagerVar.PlayerwinCount = 0;
        scoreManagerVar.Playeradvantage = 0;
        scoreManagerVar.totalSet = 0;
        ballGenerator.serveCount = 0;
        ball_generator.serveChange = 0;
        // MoveCamera is re-enabled and its speed zeroed before the component is destroyed, so it
        // leaves the camera where camPosition put it.
        if (Camera.main.GetComponent<MoveCamera>() != null)
        {
            MoveCamera.instance.enabled = true;
            Camera.main.gameObject.GetComponent<MoveCamera>().speed = 0;
            Destroy(Camera.main.GetComponent<MoveCamera>());
        }
        user_Input.enabled = false;
        gameState = State.None;
    }
    /// <summary>
    /// Restarts an AI match in place. The same AI object is kept and totalSet is not reset, so the
    /// rematch plays the same number of sets. Scores, serve count, stamina and the AI stamina bar
    /// return to their starting values.
    /// </summary>
    void rematchgameplay()//Replay made
    {
        ballPauseState = null;
        GameObject selectDestroy = GameObject.Find("Shadow(Clone)");
        if (selectDestroy != null)
        {
            Destroy(selectDestroy.gameObject);
        }
        if (ball_generator.ball != null)
        {
            Destroy(ball_generator.ball.gameObject);
        }
        scoreManagerVar.AIscore = 0;
        scoreManagerVar.AISet = 0;
        scoreManagerVar.AIwinCount = 0;
        scoreManagerVar.AIadvantage = 0;
        scoreManagerVar.Playerscore = 0;
        scoreManagerVar.PlayerSet = 0;
        scoreManagerVar.PlayerwinCount = 0;
        scoreManagerVar.Playeradvantage = 0;
        ballGenerator.serveCount = 0;
        ball_generator.serveChange = 0;
        // serveCount was just set to 0, so this picks the +2 branch. With a prefab x of 0, the AI
        // starts at x = 2.
        aiPositionGameManager.x = (ballGenerator.serveCount % 2) == 0 ? tournamentAIPrefab.transform.position.x + 2 : tournamentAIPrefab.transform.position.x - 2;
        aimanagerVar.ai.transform.position = aiPositionGameManager;
        AIController.instance.enabled = true;
        playercontrolScrVar.playerStaminaInitial();
        (AIStaminaObj.transform.GetChild(0).GetComponent("ProgrssbarScript") as ProgrssbarScript)._Completion = 1;
        Camera.main.transform.position = ball_generator.camPosition;
        ball_generator.enabled = true;
        if (Camera.main.GetComponent<MoveCamera>() != null)
        {
            MoveCamera.instance.enabled = true;
            Camera.main.gameObject.GetComponent<MoveCamera>().speed = 0;
            Destroy(Camera.main.GetComponent<MoveCamera>());
        }
    }
    #endregion
    #region InAppManagerBuy
    GameObject mgNetReference;
    /// <summary>
    /// Set by selectedgameMode from the object named "net_animation" in the scene.
    /// </summary>
    public GameObject NetObj
    {
        set { mgNetReference = value; }
        get { return mgNetReference; }
    }
    /// <summary>
    /// Result callback for purchase requests sent by InAppCalling. A result of "false" changes
    /// nothing. Consumable IDs "1" to "5" add 2000, 5000, 12000, 25000 or 60000 coins.
    /// NoofshopCoinBuy is counted for any ID, including one with no case.
    /// </summary>
    public void ItemPurchase(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
    {
        if (result == "false")
            return;
        if (requestType == eEXTERNAL_REQ_TYPE.InAppConsumable)
        {
            NoofshopCoinBuy++;
            switch (requestedID)
            {
                case "1": TotalCoin += 2000;
                    break;
                case "2": TotalCoin += 5000;
                    break;
                case "3": TotalCoin += 12000;
                    break;
                case "4": TotalCoin += 25000;
                    break;
                case "5": TotalCoin += 60000;
                    break;
            }
            dataStorageInDeviceManagerVar.DataFromDevice(false);
        }
        else if (requestType == eEXTERNAL_REQ_TYPE.InAppNonConsumable)
        {
            // Non-consumable "1" stores the ISADSRemoved flag and grants 2000 coins. When the home
            // screen button is present, it also hides RemoveAdsButton. IDs "2" and "3" have no
            // effect.
            switch (requestedID)
            {
                case "1":
                    PlayerPrefs.SetInt("ISADSRemoved", 1);
                    if (GameObject.Find("HomeScreenButton(Clone)") != null)
                    {
                        PlayerPrefs.SetInt("ISADSRemoved", 1);
                        
                        GameObject.Find("RemoveAdsButton").SetActive(false);
                    }
                    TotalCoin += 2000;
                    break;
                case "2":
                    break;
                case "3":
                    break;
            }
        }
    }
    #endregion
    #region bouns
    public GameObject SubScreenPrefab;
    private ScreenManager _subScreenManager;
    /// <summary>
    /// Acts only for a null item. It restores the "mainManager" screen group when a
    /// ScreenManagerHandler exists, closes the sub-screen manager, clears its delegate and shows
    /// scrollCam again.
    /// </summary>
    public void delegateFunction(GUIItem item)
    {
        if (item == null)
        {
            string[] managersList = new string[1];
            managersList[0] = "mainManager";

            GameObject ScreenManagerHandler = GameObject.Find("ScreenManagerHandler");
            if (ScreenManagerHandler != null)
                ScreenManagerHandler.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(managersList);

            SoundManager.instance.NormalButtonSoundEvent();
            _subScreenManager.closeScreenManager();
            _subScreenManager.subScreenDelegate = null;
            if(instance.scrollCam!=null)
            instance.scrollCam.SetActive(true);
        }
    }
    #endregion
    #region InApp
    /// <summary>
    /// IDs 1–5 send an analytics event and then a consumable request whose string ID matches the
    /// pack. The result comes back through ItemPurchase. ID 6 opens the rating request only until
    /// IsRateAPPDone is stored. Other IDs are ignored.
    /// </summary>
    public void InAppCalling(int ID)
    {
        switch (ID)
        {
            case 1:
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "In-App_CoinsCoins_CoinPack2000", null);
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "1", ItemPurchase);
                break;
            case 2:
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "In-App_CoinsCoins_CoinPack5000", null);
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "2", ItemPurchase);
                break;
            case 3:
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "In-App_CoinsCoins_CoinPack12000", null);
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "3", ItemPurchase);

                break;
            case 4:
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "In-App_CoinsCoins_CoinPack25000", null);
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "4", ItemPurchase);

                break;
            case 5:
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "In-App_CoinsCoins_CoinPack60000", null);
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "5", ItemPurchase);

                break;
            case 6:
                if (PlayerPrefs.GetInt("IsRateAPPDone") == 0)
                {
                    print("RateAppCalled");
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.DirectRateApplication, "", RateAppCallback);
                }
                break;
        }

    }
    #endregion
    #region ADS
    public DailyBonusHandler _sDailyBonusHandler;
    /// <summary>
    /// The daily bonus handler reports the granted amount through CallBack.
    /// </summary>
    public void homeScreenAdsCall()
    {
        _sDailyBonusHandler.StartBonus(CallBack); //Bonus
    }
    /// <summary>
    /// true asks the external interface to show its loading screen, and false asks it to hide it.
    /// </summary>
    public void LoadingStatus(bool mbstatus)
    {
        if (mbstatus == true)
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.StartLoadingScreen, "", null);
        else
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.StopLoadingScreen, "", null);
    }
    #endregion

    #region CallBackAchievement
    /// <summary>
    /// Adds the bonus amount to TotalCoin, then calls DataFromDevice(false).
    /// </summary>
    public void CallBack(int receivedBonus)
    {
        TotalCoin += receivedBonus;
        dataStorageInDeviceManagerVar.DataFromDevice(false);
    }
    #endregion

    #region RateApp
    /// <summary>
    /// Only a "true" result counts. It stores IsRateAPPDone, so InAppCalling(6) stops offering the
    /// prompt, adds 500 coins, logs the event and disables the rate button.
    /// </summary>
    private void RateAppCallback(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
    {
        if (result == "true")
        {
            PlayerPrefs.SetInt("IsRateAPPDone", 1);
            instance.TotalCoin += 500;
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Rate_Rate_Rate", null);
            BuyMoreCoinScreenGUIItemManager.instance.disableRateAppButton();
        }
    }
    #endregion
    #region banner
    /// <summary>
    /// A hide request returns before the top or bottom choice is read, so pIsTopBanner matters only
    /// when the banner is visible.
    /// </summary>
    public void OnShowBannerAds(bool pIsTopBanner = true, bool pIsVisible = true)
    {
        if (!pIsVisible)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, "", null);
            return;
        }
        if (pIsTopBanner)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, "", null);
        }
        else
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, "", null);
        }
    }
    #endregion

    #region ShowFullScreenAds
    public void OnShowFullAds(bool pIsVisible = true, int AdsIndex = 0)
    {
    }
    #endregion

    #region SetAvatar
    int picId;
    /// <summary>
    /// The stored PlayerPic value is one-based, with 0 meaning no choice saved. For example, a
    /// stored value of 3 selects profilePlayerPic[2] and sets PlayerProfilePicIndex to 2. When the
    /// value is 0, the current PlayerProfilePicIndex is used.
    /// </summary>
    public void ApplyAvatar()
    {
        picId = PlayerPrefs.GetInt("PlayerPic");
        if (picId == 0)
        {
            PlayerPic = profilePlayerPic[PlayerProfilePicIndex];
        }
        else
        {
            PlayerPic = profilePlayerPic[picId - 1];
            PlayerProfilePicIndex = picId - 1;
        }
    }
    #endregion
}
