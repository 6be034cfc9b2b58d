/*
 * Runs the end-of-game screen for this mode. On wake it sends a push-notification analytics event
 * and asks the host for a top banner, and also for a full-screen ad when the object is the
 * instantiated clone. Start fills four score fields from the smash-target and game-manager
 * singletons. It then calls doFunction, which destroys the game manager's machine object and shows
 * the best-score ribbon on a new record. The same check runs again after the entry animation.
 * Button taps act only once the screen has settled.
 */
using AppsFlyerSDK;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class EvlaTecOverScreenGUIItemsManager : GUIItemsManager 
{
    public GameObject newBesthighscoreRibbon;
    public Text[] evlatecOver;
    public GameObject TimesUpTitleAds;
    public GameObject TimesUpTitleAdsRemoved;

    private bool isAdHeadRemoved;

    void Awake()
    {
        Dictionary<string, string>    pushEvent = new Dictionary<string, string>();
        pushEvent.Add("level_failed", "1");
        AppsFlyer.sendEvent("af_opened_from_push_notification", pushEvent); 

        // Unity names instantiated copies with a "(Clone)" suffix, so a copy that was placed
        // directly in a scene skips the full-screen ad request.
        if (transform.name == "EvlatecOverScreen(Clone)")
        {
            ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3", null);
        }

        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, "", null);
     }

	// Use this for initialization
	void Start () 
    {          
        isAdHeadRemoved = false;  
        Init ( );
        newBesthighscoreRibbon.SetActive(false);
        // Index order is score, total time, high score, best streak, so the array needs at least
        // four entries.
        evlatecOver[0].GetComponent<Text>().text = smashTargetScript.instance.smashScore.ToString( );
        evlatecOver[1].GetComponent<Text>().text = smashTargetScript.instance.totalTime.ToString( );
        evlatecOver[2].GetComponent<Text>().text = gameManager.instance.evlatecHighScore.ToString( );
        evlatecOver[3].GetComponent<Text>().text = smashTargetScript.instance.maxValueStreak.ToString( );
        doFunction();
	
	} 


 public override void OnSelectedEvent( GUIItem item ) 
    {
		// Taps during entry or exit animations are ignored, because the state is not Settled then.
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
					
		  if ("EvlatecHomeButton" == item.name)
          {
             SoundManager.instance.NormalButtonSoundEvent();
           
             userInput.instance.traildestroy();
             _screenManager.LoadScreen("HomeScreenButton");
             gameManager.instance.gameStateFunction(gameManager.State.giveUpState);
          
          }

          else if ("EvlatecBeatHSButton" == item.name)
          {
              SoundManager.instance.NormalButtonSoundEvent();
              _screenManager.userdata = "EvlatecScreen";
              gameManager.instance.gameStateFunction(gameManager.State.rematchState);  
              ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Evlatec_Rematch_Start", null);
              _screenManager.LoadScreen("LoadingEvlatecScreen"); 

          }

          RemoveAdHead();
	    }    
    }

    public override void OnEntryAnimationCompleted( ) 
    {
        doFunction();
        // GetInt returns 0 for a missing key, so the ad title is the default. A stored value other
        // than 0 or 1 shows neither title.
        if (PlayerPrefs.GetInt("ISADSRemoved") == 0)
        {
            TimesUpTitleAds.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("ISADSRemoved") == 1)
        {
            TimesUpTitleAdsRemoved.SetActive(true);
        }
    }


    private void doFunction() 
    {
        Destroy(gameManager.instance.machine);
        // Score 120 with a high score of 120 shows the ribbon. A score of 0 never does, even
        // though it matches an unset high score of 0.
        if(smashTargetScript.instance.smashScore==gameManager.instance.evlatecHighScore && gameManager.instance.evlatecHighScore !=0 )
        {
            SoundManager.instance.HighScoreEvent();
            newBesthighscoreRibbon.SetActive(true);
            
        }
      
    }


 public override void OnBackButton()
    {
        SoundManager.instance.NormalButtonSoundEvent();
        userInput.instance.traildestroy();
        _screenManager.LoadScreen("HomeScreenButton");
        gameManager.instance.gameStateFunction(gameManager.State.giveUpState);
        RemoveAdHead();
    }

    public override void OnExitAnimationCompleted()
    {
       RemoveAdHead();
        // Runs after the screen has fully animated out, and asks the game manager for the
        // full-screen ad with the arguments true and 3.
        gameManager.instance.OnShowFullAds(true,3);
    }


    /// <summary>
    /// Sets the flag on the first call only; later calls return at once.
    /// </summary>
    void RemoveAdHead()
    {
        if (isAdHeadRemoved)
        {
            return;
        }
        isAdHeadRemoved = true;
    }

}
