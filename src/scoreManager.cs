/*
 * Keeps tennis-style scoring. Points step 0, 15, 30, 40 through two 15 steps and one 10 step,
 * deuce play is tracked with advantage counters, and sets are counted until one side wins half of
 * totalSet rounded up. AIScore and PlayerScore run after each point: they drain AI stamina, update
 * counters, send a random instruction message and refresh the score text. On an odd serve count
 * they also raise or clear the break-point pop-up. winner() saves and resets point counters and
 * loads the result screen for the current mode. The other public methods spawn score, deuce,
 * advantage and fault pop-ups.
 */
using System;
using UnityEngine;

public class scoreManager : MonoBehaviour												//Mantaining points, sets and matches count based on hit or result determined 
{
    private GUIItemsManager _manager;

    /// <summary>
    /// Playerscore and AIscore hold the displayed point values, and the advantage counters move
    /// during deuce play.
    /// </summary>
    public int Playerscore;
    public int AIscore;
    public int AIadvantage;
    public int Playeradvantage;
    public int PlayerSet;
    public int AISet;
    public int totalSet;
    /// <summary>
    /// These win counts are what decide the match, compared with Ceil(totalSet / 2).
    /// </summary>
    public int AIwinCount;
    public int PlayerwinCount;
    /// <summary>
    /// The underscore fields keep the last point and set values that winner() saves just before
    /// zeroing the live ones.
    /// </summary>
    public int _pscore;
    public int _aiscore;
    public int _pset;
    public int _aiset;

    bool matchPointflag;
    bool breakPointflag;
    bool mbcorotine;
    public bool _bsetflag = false;

    gameManager gamemanagerVar;
    ballGenerator ballGeneratorVar;
    AdvantagepopUpGUIItemsManager mAdvantagepopUpGUIItemsManager;
    DeuceScreenGUIItemsManager mDeuceScreenGUIItemsManager;

    userInput muserInput;
    

	public GameObject AIStaminaObj;
	public GameObject AIStaminaEmptyBar;
    public int challengeRewardCoin;
	/// <summary>
	/// i and j index score[] for the player and the AI. They are 0 at set start, 1 after the first
	/// 15, 2 at 30 and 3 after the 10 step.
	/// </summary>
	public int i=0, j=0,k=0;
    /// <summary>
    /// Because i and j reach 3, score needs at least four entries.
    /// </summary>
    public int[] score;
    public int ServerScore;
    public int recieverscore;
    public GameObject scorePrefab;
    public GameObject breakPointPrefab;
    public GameObject AdvantagePrefab;
    public GameObject deucePrefab;

    public GameObject breakPointPrefabAds;
    GameObject scorePopUp;
    GameObject GamePopUp;
    public string PointCondition;
    public ScreenManager scrmanager;
    public GameObject SubScreenPrefab;      //Prefab consists of Screen manager and custom screen
    ScreenManager _subScreenManager;

    /// <summary>
    /// 1 means the player won the last set and 2 the AI. It is set after winner() returns, and
    /// setwinnerPopUp reads it.
    /// </summary>
    public int winnerID;

    public enum Score
    {
        scoreAdd15 = 0,
        scoreAdd10 = 1,
        scoreDeuce = 2,
        scoreAdvantage = 3,
        scoreSet = 4
    }

    public scoreManager.Score scoreCalculaton;

    public enum setResult  //Set scores
    {
        set1 = 0,
        set2 = 1,
        set3 = 2,
        set4 = 3,
        set5 = 4,
        set6 = 5,
        set7 = 6,
        set8 = 7,
        set9 = 8,
    }

    public scoreManager.setResult setresult;

    enum setWinner   //Set winner , Match winner
    {
        AIwin = 0,   
        Playerwin = 1,
    }

    setWinner setwinner;

	public int setNo;

    public static scoreManager instance;   //Score manager as a singleton class

    int migameOverCount;

    public InstructionManager _instructionManager;

    instructionCondition instructionConditionType;

	// Use this for initialization
	void Awake () {
        // gameManager, ballGenerator and userInput are expected on this same GameObject.
        instance = this;
        gamemanagerVar = gameObject.GetComponent("gameManager") as gameManager;
        ballGeneratorVar = gameObject.GetComponent("ballGenerator") as ballGenerator;
        muserInput = gameObject.GetComponent("userInput") as userInput;
    }
	// AIscore function
    public void AIScore(scoreManager.Score scoreValue)
    {
        // Turns userInput off as soon as a point is scored.
        muserInput.enabled = false;
        //Stamina code for AI

        AIController.instance.AIStamina = AIController.instance.AIStamina - AIController.instance.pointStamina / 100;

        // The bar takes a 0–1 fill, so stamina on a 0–100 scale is scaled down.
        AIStaminaObj.transform.GetChild(0).GetComponent<ProgrssbarScript>()._Completion = AIController.instance.AIStamina * 0.01f;

        // pointStamina becomes the current stamina, so each point removes 1 percent of what
        // remains: 100, then 99, then 98.01.
        AIController.instance.pointStamina = AIController.instance.AIStamina;
		//stamina end
        scoreCalculaton = scoreValue;
        switch (scoreCalculaton)
        {
            case scoreManager.Score.scoreAdd15:
                AIscore += 15;
                // 0 to 15 sets j to 1; 15 to 30 sets j to 2.
                if (AIscore < 30)
                {
                    j = 1;
                }
                else
                {
                    j = 2;
                }
                callingInstruction(instructionCondition.PointLoose);

                break;
            case scoreManager.Score.scoreAdd10:
                // The last step is 10, so 30 becomes 40 and j becomes 3.
                AIscore = AIscore + 10;
                j = 3;
                callingInstruction(instructionCondition.PointLoose);
                break;
            case scoreManager.Score.scoreAdvantage:
                AIadvantage = AIadvantage + 1;
                callingInstruction(instructionCondition.PointLoose);
                break;
            case scoreManager.Score.scoreDeuce:
                // scoreDeuce takes away the opponent's advantage, which returns the game to deuce.
                Playeradvantage = Playeradvantage - 1;
                SoundManager.instance.DeuceEvent();
                callingInstruction(instructionCondition.PointLoose);
                break;
            case scoreManager.Score.scoreSet:
                // The indices go back to 0 for the next game of points.
                i = 0;
                j = 0;
                AISet = AISet + 1;
                AIwinCount = AIwinCount + 1;
                // winner() runs before winnerID is set, so inside it winnerID still holds the
                // previous winner.
                winner();
                winnerID = 2;

                break;

        }

        TextManager.instance.scoreUpdation();

        if(breakPointflag==true)
        {
            // On an odd serve count, both sides reaching 40 ends the player's break chance: the
            // flag is cleared and the pop-up removed.
            if((ballGeneratorVar.serveChange%2!=0) && Playerscore == 40 && AIscore == 40)
            {
                breakPointflag =false;
                scrmanager.RemoveAllPersistantGameObjects();
            }
        }
    }
// player score function
    public void PlayerScore(scoreManager.Score scoreValue)
    {

        muserInput.enabled = false;
        //Stamina code for AI
        AIController.instance.AIStamina = AIController.instance.AIStamina - AIController.instance.pointStamina / 100;

        AIStaminaObj.transform.GetChild(0).GetComponent<ProgrssbarScript>()._Completion = AIController.instance.AIStamina / 100;

        AIController.instance.pointStamina = AIController.instance.AIStamina;
        //stamina end



        scoreCalculaton = scoreValue;
        switch (scoreCalculaton)
        {
            case scoreManager.Score.scoreAdd15:
                Playerscore = Playerscore + 15;
                if (Playerscore < 30)
                {
                    i = 1;
                }
                else
                {
                    i = 2;
                }
                callingInstruction(instructionCondition.pointWin);

                break;
            case scoreManager.Score.scoreAdd10:
                Playerscore = Playerscore + 10;
                i = 3;
                callingInstruction(instructionCondition.pointWin);
                break;
            case scoreManager.Score.scoreAdvantage:
                Playeradvantage = Playeradvantage + 1;
                callingInstruction(instructionCondition.pointWin);
                break;
            case scoreManager.Score.scoreDeuce:
                AIadvantage = AIadvantage - 1;
                SoundManager.instance.DeuceEvent();
                callingInstruction(instructionCondition.pointWin);
                break;
            case scoreManager.Score.scoreSet:
                
                i = 0;
                j = 0;
                PlayerSet = PlayerSet + 1;

               // This is checked before winner() zeros AIscore. Taking the set on an odd serve
               // count while the AI is below 40 counts as a converted break point.
               if(ballGeneratorVar.serveChange%2!=0 && AIscore < 40)   
                {
                    gamemanagerVar.BreakpointSucess++;
                    scrmanager.RemoveAllPersistantGameObjects();
                }

                PlayerwinCount = PlayerwinCount + 1;
                
                winner();
                winnerID = 1;      // PlayerWinID=1


                break;

        }


        TextManager.instance.scoreUpdation();
        

        // A break point is raised when the serve count is odd, the player has just reached 40 and
        // the AI is below 40.
        if(ballGeneratorVar.serveChange%2!=0 && Playerscore == 40 && AIscore <40)
        {

            gamemanagerVar.breakPointCount++;

            //popUp
            breakPointflag = true;

            // GetInt returns 0 when the key is missing, so the ads variant is the default. Any
            // value other than 0 or 1 creates nothing and leaves GamePopUp as it was.
            if(PlayerPrefs.GetInt("ISADSRemoved")==0)
            {
                GamePopUp = Instantiate(breakPointPrefabAds);
            }

            else if(PlayerPrefs.GetInt("ISADSRemoved") == 1)
            {
                GamePopUp = Instantiate(breakPointPrefab);
            }
            

            // The pop-up is registered as persistent, so RemoveAllPersistantGameObjects clears it
            // at deuce or when the break is converted.
            scrmanager.AddPersistantObject(GamePopUp);
            scrmanager._PersistantObjectState = "BackGround";
        }

        if (breakPointflag == true)
        {
            // If the pop-up is still up when both sides stand at 40, it is removed here as well.
            if ((ballGeneratorVar.serveChange % 2 != 0) && Playerscore == 40 && AIscore == 40)
            {
                scrmanager.RemoveAllPersistantGameObjects();
        
            }
        }
    }

   

    //winner function based on the sets
    void winner()
    {
        // These copies are taken before the reset so result screens can still read the final
        // numbers.
        _pscore = Playerscore;
        _pset = PlayerSet;
        _aiscore = AIscore;
        _aiset = AISet;

        Playerscore = 0;
        AIscore = 0;
        AIadvantage = 0;
        Playeradvantage = 0;

        switch (gamemanagerVar.gameMode)
        { 
            case gameManager.mode.exhibitionMode:

                // Ceil(totalSet * 0.5) is the sets needed: 3 sets need 2, 4 need 2 and 5 need 3.
                if (Mathf.Ceil(totalSet*0.5f) == PlayerwinCount)
                {
                        
                  // The object tagged CameraUi is destroyed before the result screen loads.
                  Destroy(GameObject.FindGameObjectWithTag("CameraUi"));
                        
                    scrmanager.LoadScreen("ExhibitionWinScreen");

                    gamemanagerVar.totalGameWin++;

                    // GameOverEvent gets 0 for a win and 1 for a loss in every mode.
                    SoundManager.instance.GameOverEvent(0);

                    callingInstruction(instructionCondition.gameWin);

                }
                else if (Mathf.Ceil(totalSet*0.5f) == AIwinCount)
                {
                    SoundManager.instance.GameOverEvent(1);
                    Destroy(GameObject.FindGameObjectWithTag("CameraUi"));
                   
                    scrmanager.LoadScreen("ExhibitionLostScreen");

                    callingInstruction(instructionCondition.gameLoose);
                }
                break;

            case gameManager.mode.tournamentMode:
                
                if (Mathf.Ceil(totalSet/2.0f) == PlayerwinCount)
                {
                  Destroy(GameObject.FindGameObjectWithTag("CameraUi"));

                    SoundManager.instance.GameOverEvent(0);
                    
                    // Before the tournament screen loads, ballPauseState is cleared and the live
                    // ball and its shadow are destroyed.
                    if(ballGeneratorVar.ball!= null)
                    {
                        gamemanagerVar.ballPauseState = null;
                        Destroy(ballGeneratorVar.ball);
                        // Unity adds "(Clone)" to the names of instantiated copies, so this finds
                        // a copy made from a prefab named Shadow.
                        Destroy(GameObject.Find("Shadow(Clone)").gameObject);
                    }
                    



                    scrmanager.LoadScreen("TournamentScreen");

                    // A tournament win keeps totalSet and the win counts, whereas the loss branch
                    // below zeroes them and destroys the AI object.
                    gamemanagerVar.gameState = gameManager.State.tournamentNextMatch;


                    gamemanagerVar.totalGameWin++;

                    gamemanagerVar.tournamentWinCount++;

                    callingInstruction(instructionCondition.gameWin);

                }
                else if (Mathf.Ceil(totalSet/2.0f) == AIwinCount)
                {
                    Destroy(GameObject.FindGameObjectWithTag("CameraUi"));

                    SoundManager.instance.GameOverEvent(1);
                    totalSet = 0;
                    PlayerwinCount = 0;
                    AIwinCount = 0;
                    Destroy(AIManager.instance.ai.gameObject);
                    scrmanager.LoadScreen("TournamentScreen");
                    gamemanagerVar.gameState = gameManager.State.tournamentLostMatch;
                    callingInstruction(instructionCondition.gameLoose);
                }
                break;

            case gameManager.mode.challengeMode:

                if (Mathf.Ceil(totalSet*0.5f) == PlayerwinCount)
                {
                    SoundManager.instance.GameOverEvent(0);
                    // The challenger's status is keyed by the AI's name.
                    string winID = AIController.instance.AIName;
                    ChallengerStatus.instance.setChallengerStatus(winID);
                   
                    // The reward is added to both the match reward and the running coin total.
                    gamemanagerVar.rewardCoin = gamemanagerVar.rewardCoin + challengeRewardCoin;
                    gamemanagerVar.TotalCoin = gamemanagerVar.TotalCoin + challengeRewardCoin;

                    Destroy(GameObject.FindGameObjectWithTag("CameraUi"));
                   
                    scrmanager.LoadScreen("ChallengeWinScreen");
                    gamemanagerVar.gameState = gameManager.State.None;


                    gamemanagerVar.totalGameWin++;

                    callingInstruction(instructionCondition.gameWin);

                }
                else if (Mathf.Ceil(totalSet/2.0f) == AIwinCount)
                {
                     Destroy(GameObject.FindGameObjectWithTag("CameraUi"));
                    gamemanagerVar.gameState = gameManager.State.None;
                    scrmanager.LoadScreen("ChallengeLostScreen");
                    SoundManager.instance.GameOverEvent(1);
                    callingInstruction(instructionCondition.gameLoose);
                }
                break;
        }
        // This runs on every winner() call, including set wins that do not end the match.
        dataStorageInDeviceManager.instance.DataFromDevice(false);
    }


    //setwinner popup
    public void setwinnerPopUp()
    {
        // This runs only while the match is undecided. It spawns a sub-screen prefab whose
        // ScreenManager is pointed at the set-winner screen.
        if (Mathf.Ceil(totalSet / 2.0f) != PlayerwinCount && Mathf.Ceil(totalSet / 2.0f) != AIwinCount)
        {
            string defaultScreen = "SetWinnerPopUp"; //screen xml file

            GameObject screen = (GameObject)Instantiate(SubScreenPrefab); //Instantiate prefab which consist of Screen manager.
            _subScreenManager = screen.GetComponent<ScreenManager>();
            _subScreenManager.defaultScreen = defaultScreen;

            // winnerID 1 sends the set-won message; any other value sends the set-lost one.
            if (winnerID == 1)
            {
                callingInstruction(instructionCondition.setWin);
            }
            else
            {
                callingInstruction(instructionCondition.setLoose);
            }
        }
    }

    public void scoreSoundIndex() //for sounds at different players
    {
        // On an even serve count the player's index gives the server score; on an odd count the
        // roles swap.
        if (ballGeneratorVar.serveChange % 2 == 0)
        {
            // At 40–40 a deuce pop-up is shown instead of the score pop-up.
            if (!(Playerscore == 40 && AIscore == 40))
            {
				ServerScore = score[i];
                recieverscore = score[j];

                scorePopUp = Instantiate(scorePrefab);

            }

            
            
            else if (Playerscore == 40 && AIscore == 40)
            {
                //enabling DeucePopUp
                scorePopUp = Instantiate(deucePrefab);
                mDeuceScreenGUIItemsManager = scorePopUp.GetComponent("DeuceScreenGUIItemsManager") as DeuceScreenGUIItemsManager; //this script is binded with gameobject
                mDeuceScreenGUIItemsManager.deuceText.text = "Deuce";
            }
        }
        else if (ballGeneratorVar.serveChange % 2 != 0)
        {
            if (!(Playerscore == 40 && AIscore == 40))
            {
                ServerScore = score[j];
                recieverscore = score[i];

                scorePopUp = Instantiate(scorePrefab);
            }
           
            else if (Playerscore == 40 && AIscore == 40)
            {
                //enabling DeucePopUp
                scorePopUp = Instantiate(deucePrefab);
                mDeuceScreenGUIItemsManager = scorePopUp.GetComponent("DeuceScreenGUIItemsManager") as DeuceScreenGUIItemsManager;
                mDeuceScreenGUIItemsManager.deuceText.text = "Deuce";
            }
        }
    }

    public void advantagePopUp(int ID)//advantage popup
    {
        // ID 1 shows the player's name, 2 shows the AI's name and 3 shows deuce; any other ID
        // spawns nothing.
        switch (ID)
        {
            case 1:
                scorePopUp = Instantiate(AdvantagePrefab);
                mAdvantagepopUpGUIItemsManager = scorePopUp.GetComponent("AdvantagepopUpGUIItemsManager") as AdvantagepopUpGUIItemsManager; //gets script from gameobj
                mAdvantagepopUpGUIItemsManager.Name = gamemanagerVar.PlayerName; //name of the player
                break;
            case 2:
                scorePopUp = Instantiate(AdvantagePrefab);
                mAdvantagepopUpGUIItemsManager = scorePopUp.GetComponent("AdvantagepopUpGUIItemsManager") as AdvantagepopUpGUIItemsManager;
                mAdvantagepopUpGUIItemsManager.Name = gamemanagerVar.AIname; //name of the AI
                break;
            case 3:
                scorePopUp = Instantiate(deucePrefab);
                mDeuceScreenGUIItemsManager = scorePopUp.GetComponent("DeuceScreenGUIItemsManager") as DeuceScreenGUIItemsManager;
                mDeuceScreenGUIItemsManager.deuceText.text = "Deuce";
                break;
        }
    }

    public void faultCondition()
    {
        // The fault pop-up reuses the deuce prefab with its text changed.
        scorePopUp = Instantiate(deucePrefab);
        mDeuceScreenGUIItemsManager = scorePopUp.GetComponent("DeuceScreenGUIItemsManager") as DeuceScreenGUIItemsManager; //Gets the script from Gameobject.
        mDeuceScreenGUIItemsManager.deuceText.text = "Fault";
    }

    public void setPopUp() //if match is not over then only see  
    {
        // This is the same undecided-match test as setwinnerPopUp, so no fault text appears after
        // the match ends.
        if (Mathf.Ceil(totalSet / 2.0f) != PlayerwinCount && Mathf.Ceil(totalSet / 2.0f) != AIwinCount)
        {
            scorePopUp = Instantiate(deucePrefab);
            mDeuceScreenGUIItemsManager = scorePopUp.GetComponent("DeuceScreenGUIItemsManager") as DeuceScreenGUIItemsManager;
            mDeuceScreenGUIItemsManager.deuceText.text = "Fault";
        }
    }

    enum instructionCondition
    {
        pointWin =0,
        PointLoose =1,
        setWin =2,
        setLoose=3,
        gameWin=4,
        gameLoose=5
    }

    void callingInstruction(instructionCondition einstructionCondition)
    {
        instructionConditionType = einstructionCondition;
        // With integer arguments Random.Range leaves out the upper bound, so randNo runs from 0 to
        // 4 and each message array needs at least five entries.
        int randNo = UnityEngine.Random.Range(0, 5);

        switch (instructionConditionType)
        {
            case instructionCondition.setLoose:
                _instructionManager.sendInstructionReq(InstructionManager.emotion.sad, InstructionMessage.instance.pointSetLostMsg[randNo]);
                break;

            case instructionCondition.setWin:
                _instructionManager.sendInstructionReq(InstructionManager.emotion.happy, InstructionMessage.instance.pointSetWinMsg[randNo]);
                break;

            case instructionCondition.gameLoose:
                _instructionManager.sendInstructionReq(InstructionManager.emotion.sad, InstructionMessage.instance.tournamentGameLostMsg[randNo]);
                break;

            case instructionCondition.gameWin:
                _instructionManager.sendInstructionReq(InstructionManager.emotion.happy, InstructionMessage.instance.tournamentGameWinMsg[randNo]);
                break;

            case instructionCondition.PointLoose:
                // A lost point uses the set-lost messages with an angry face, while a lost set
                // uses them with a sad face.
                _instructionManager.sendInstructionReq(InstructionManager.emotion.angry, InstructionMessage.instance.pointSetLostMsg[randNo]);
                break;

            case instructionCondition.pointWin:
                // A won point and a won set share the same happy messages.
                _instructionManager.sendInstructionReq(InstructionManager.emotion.happy, InstructionMessage.instance.pointSetWinMsg[randNo]);
                break;
        }
    }

    public void DisableBreakPointPopUP()
    {
        // GamePopUp is the most recent break-point pop-up and stays null until the first one is
        // created.
        if (GamePopUp != null)
        {
            GamePopUp.SetActive(false);
        }
    }

    public void EnablingBreakPointPopUp()
    {
        if (GamePopUp != null)
        {
            GamePopUp.SetActive(true);
        }
    }
}
