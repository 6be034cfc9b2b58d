/*
 * Starts the game mode named by the screen manager's userdata, then waits for a tap or a back
 * press before loading the play screen. On the give-up path it instead returns home by itself
 * after half a second and never waits for input. Taps and back presses on the other paths go
 * through gameStartFunction. That method loads the next screen and calls userInput's
 * trailgeneration. The caller then destroys the home-screen and challenge-screen clones.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Loading screen that acts on _screenManager.userdata. "EvlatecScreen" starts pro-fun mode,
/// "HomeScreenButton" gives up and returns home, and "GameAreaScreen" starts an exhibition match
/// with the stadium, difficulty and match chosen on the difficulty screen.
/// </summary>
public class LoadingProufunGUIItemsManager : GUIItemsManager
{
    gameManager gamemanagerScr;
    public GameObject taptoPlay;
    public GameObject loadingPage;
    public Sprite loadingTexture;
    public Sprite LoadingWebTexture;
    public Sprite ClickToStartTexture;
	private GameObject mainCam;
    public AudioClip guisound;

    void Awake()
    {
        // Only the clone with this exact name turns background full-screen ads off.
        if (transform.name=="LoadingEvlatecScreen(Clone)")
        {
            ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
        }
    }
   	
	void Start ()
	{
        Init();

        _screenManager = GameObject.Find("ScreenManager").GetComponent<ScreenManager>();
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, "");
        
        // On the give-up path the tap-to-play image shows the plain loading sprite instead.
        if (_screenManager.userdata == "HomeScreenButton")
        {
            taptoPlay.GetComponent<Image>().sprite = loadingTexture;
        }
        
        gamemanagerScr = GameObject.FindGameObjectWithTag("GameController").GetComponent("gameManager") as gameManager;

		// Cached for DelayfunctionHomeScreen, which checks this camera's audio clip.
		mainCam = GameObject.FindGameObjectWithTag("MainCamera");

        print(_screenManager.userdata);

        if (_screenManager.userdata == "EvlatecScreen")
        {
            gamemanagerScr.evlatecMode();
		}
		else if (_screenManager.userdata == "HomeScreenButton")
		{
			userInput.instance.traildestroy();
			gamemanagerScr.gameStateFunction(gameManager.State.giveUpState);
			// Half a second after the give-up state is set, the coroutine loads the home screen by
			// itself.
			StartCoroutine(DelayfunctionHomeScreen(0.5f));
        }
		else if (_screenManager.userdata == "GameAreaScreen")
		{
			// The choices come from DiffScreenGUIItemsManager.instance, so that manager must still
			// exist when this screen starts.
			gamemanagerScr.exhibitionMode(DiffScreenGUIItemsManager.instance.selectedStadium,DiffScreenGUIItemsManager.instance.selectedDifficulty,DiffScreenGUIItemsManager.instance.selectedMatch);
			
		}

    }
    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "TapToContinue")
            {
                // Taps are ignored on the give-up path because the coroutine already loads home.
                if (_screenManager.userdata != "HomeScreenButton")
                {
                    gameStartFunction();
                    
                    Destroy(GameObject.Find("HomeScreenButton(Clone)"));
                    Destroy(GameObject.Find("ChallengeScreen(Clone)"));

                }
            }
        }
    }
	
    IEnumerator DelayfunctionHomeScreen(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);

        if (_screenManager.userdata == "HomeScreenButton")
        {
			// The GUI sound state is set only when the camera is not already using guisound.
			if(mainCam.GetComponent<AudioSource>().clip != guisound)
			{
				SoundManager.instance.SoundStatefunction (SoundManager.soundstateInGame.gui);
			}
            _screenManager.LoadScreen(_screenManager.userdata);
        }
    }


    public override void OnBackButton()
    {
     if (_screenManager.userdata != "HomeScreenButton")
     {
         gameStartFunction();
         Destroy(GameObject.Find("HomeScreenButton(Clone)"));
         Destroy(GameObject.Find("ChallengeScreen(Clone)"));
     }
    }

    void gameStartFunction()
    {
        if (_screenManager.userdata == "EvlatecScreen")
        {
            SoundManager.instance.SoundStatefunction(SoundManager.soundstateInGame.evlatec);
            _screenManager.LoadScreen(_screenManager.userdata);
        }
        else
        {
            // Any userdata other than "EvlatecScreen" leads to PlayerVsAIScreen, including
            // "GameAreaScreen" and unknown values.
            _screenManager.LoadScreen("PlayerVsAIScreen");
           
        }

        userInput.instance.trailgeneration();
    }
}
