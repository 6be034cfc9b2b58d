using UnityEngine;
using UnityEngine.UI;

//handles loading of the intro squence and loading of level 1
public class LoadingHandler : MonoBehaviour 
{
    public Button SkipButton;
	public int PostLevel;
	protected bool isSupported;
	private Slider ProgressSlider;
	private float timer;
	
	
    private void Awake()
    {
		// Banner ads are hidden as soon as the loading screen wakes, before the 3-second wait
		// starts.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, "", null);
		ProgressSlider = GetComponent<Slider> ();
		//start loading level 1
		Invoke("LoadNextLevel", 3f);
	
		
    }
	// Use this for initialization
	void Start () {
		if (isSupported)
        {
            isSupported = false;
            Debug.LogError("None or multuple occurrence of GlobalConfig object found!");
            return;
		}
	}

    // Update is called once per frame
    void Update()
    {
            // The bar fills over the same 3 seconds as the Invoke delay, e.g. a timer of 1.5 gives
            // 0.5.
            ProgressSlider.value = timer / 3;
			timer += Time.deltaTime;
    }


	public void OnSkip()
	{

	}

	void LoadNextLevel()
    {
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize, "", null);

		FirstGameLaunch();
		GameLaunch();

		Application.LoadLevel (1);

	}
    /// <summary>
    /// Send request to analytics when ever user launch the game for the 1st time.
    /// </summary>
    void FirstGameLaunch()
    {
        // GetInt returns 0 when the key is missing, so this event is sent once per install;
        // afterwards the flag stays 1.
        if(PlayerPrefs.GetInt("FirstGameLaunch") == 0)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Session_FirstGameLaunch_Success", null);
            PlayerPrefs.SetInt("FirstGameLaunch", 1);
        }
    }
    /// <summary>
    /// Send Request to analytics when ever use launch game .
    /// </summary>
    void GameLaunch()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "Session_GameLaunch_Success", null);
    }
}
