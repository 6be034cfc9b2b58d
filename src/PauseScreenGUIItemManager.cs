/*
 * Runs the pause menu of the Evlatec mode: on start it sets up the manager and requests banner
 * ads, and on a settled button press it resumes play, gives up to the home screen, or tears down
 * the current round for a rematch. Give up and rematch raise mbFullAds, which
 * OnExitAnimationCompleted reads to show a full-screen ad once the menu has animated out.
 */
using UnityEngine;

public class PauseScreenGUIItemManager : GUIItemsManager
{

	GameObject[] selectforDeletion;
    GameObject[] selectfordeletionShadow;
    GameObject soundtimerEvlatec;
	/// <summary>
	/// Set only by give up and rematch; resume and back leave it false, so no full-screen ad
	/// follows them.
	/// </summary>
	private bool mbFullAds = false;
	private bool isAdHeadRemoved = false;
    
	void Start ()
	{
		isAdHeadRemoved=false;
		Init();

		// Unity appends (Clone) to instantiated objects, so the full-screen ad and analytics
		// requests fire only when this menu is spawned from its prefab; the banner request below
		// fires in every case.
		if(transform.name == "PauseScreenEvlatec(Clone)") {
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2", null);
			ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "Pause", null);
		}
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, "", null);
		gameManager.instance.OnShowBannerAds(true, true);
	}	

	public override void OnSelectedEvent(GUIItem item)
	{
        // Presses are ignored until meState reaches Settled.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name == "giveUpButtonEvlatec")
			{
				SoundManager.instance.NormalButtonSoundEvent();
	            _screenManager.userdata = "HomeScreenButton";
	            _screenManager.LoadScreen("LoadingEvlatecScreen");
	            soundtimerEvlatec = smashTargetScript.instance.getSoundObj();
	            if (soundtimerEvlatec != null)
	            {
	                Destroy(soundtimerEvlatec.gameObject);
	            }
				mbFullAds = true;
			}
			else if(item.name=="resumeButtonEvlatec")
			{
				SoundManager.instance.NormalButtonSoundEvent();
        		_screenManager.LoadScreen("EvlatecScreen");
        		gameManager.instance.gameState = gameManager.State.resumeState;
			}
			else if(item.name=="RematchButtonEvlatec")
			{
				// Parks the first three smash targets at (0, 1.5, 40) with scale 0.1 and their
				// board script turned off; smashTarget must hold at least three entries.
				for (int i = 0; i < 3; i++)
				{
					smashTargetScript.instance.smashTarget[i].transform.position = new Vector3(0f, 1.5f, 40f);
					smashTargetScript.instance.smashTarget[i].GetComponent<evlatecBoardScript>().enabled = false;
					smashTargetScript.instance.smashTarget[i].transform.localScale = new Vector3(0.1f, 0.1f, 1f);
				}
				selectforDeletion = GameObject.FindGameObjectsWithTag("Ball");
                foreach (GameObject completedTask in selectforDeletion)
                {
                    // Cleared once per ball found; with no Ball-tagged objects it keeps its
                    // current value.
                    gameManager.instance.ballPauseState = null;
                    Destroy(completedTask.gameObject);
                }
                selectfordeletionShadow = GameObject.FindGameObjectsWithTag("Shadow");
                foreach (GameObject completedTask in selectfordeletionShadow)
                {
                    Destroy(completedTask.gameObject);
                }
				SoundManager.instance.NormalButtonSoundEvent();
                soundtimerEvlatec = smashTargetScript.instance.getSoundObj();
                if (soundtimerEvlatec != null)
                {
                    Destroy(soundtimerEvlatec.gameObject);
                }
                // The machine object is destroyed outright, so gameManager.instance.machine must
                // be set when rematch is pressed.
                Destroy(gameManager.instance.machine.gameObject);
	            _screenManager.userdata = "EvlatecScreen";
				gameManager.instance.gameStateFunction(gameManager.State.rematchState);
	            _screenManager.LoadScreen("LoadingEvlatecScreen");
				mbFullAds = true;
			}
			// Runs for every settled press, including names that match no branch.
			RemoveAdHead ();
		}
	}
	
	public override void OnBackButton()
	{
		SoundManager.instance.NormalButtonSoundEvent ();
		_screenManager.LoadScreen("EvlatecScreen");
		gameManager.instance.gameState = gameManager.State.resumeState;
		RemoveAdHead ();
	}

	public override void OnEntryAnimationCompleted()
	{

    }

    /// <summary>
    /// The full-screen ad is requested only after the exit animation, and only when give up or
    /// rematch set the flag.
    /// </summary>
    public override void OnExitAnimationCompleted()
	{ 
		RemoveAdHead ();
		if (mbFullAds)
			gameManager.instance.OnShowFullAds (true, 2);
	}

	/// <summary>
	/// Sets a one-shot flag that Start resets; every later call returns at the guard.
	/// </summary>
	void RemoveAdHead() {
		if(isAdHeadRemoved) {
			return;
		}
		isAdHeadRemoved=true;
	}
}
