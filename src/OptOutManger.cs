/*
 * Settings pop-up. On start it hides the banner and switches the sound state to GUI if the main
 * camera is not already playing guiSound. For one build type it also syncs the opt-out indicators
 * with the mic state, and it always caches the home screen manager. Selections save sound and
 * music choices to prefs, set the game manager's sound and sfx flags, or ask the host to change
 * mic status. Other selections close the pop-up or open the policy page. Each close path destroys
 * the object, and OnDestroy then re-enables home screen input.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class OptOutManger : GUIItemsManager
{
    GameObject mainCam;
    private int miMicId;
    public GameObject _GoOptOutOnIndicator;
    public GameObject _GoOptOutOffIndicator;
    private HomeScrenGUIItemsManager _HomeScreen;

    public AudioClip guiSound;
    private void Start()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, "", null);
        mainCam =  GameObject.FindGameObjectWithTag("MainCamera");
        if(mainCam.GetComponent<AudioSource>().clip != guiSound)
        {
            SoundManager.instance.SoundStatefunction(SoundManager.soundstateInGame.gui); 
        }
        if(ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithAlphonso)
        {
            CheckOptOutCondition();
        }


        // Find returns null when the home screen clone is absent, and GetComponent on it then
        // throws. OnDestroy depends on this reference.
        _HomeScreen= GameObject.Find("HomeScreenButton(Clone)").GetComponent<HomeScrenGUIItemsManager>();
    }


     public override void OnSelectedEvent( GUIItem item )
     {
         // The sound and music choices are kept for SoundManager to read at the next launch.
         if (item.name.StartsWith("Sound_")) PlayerPrefs.SetString("SoundValues", item.name);
         if (item.name.StartsWith("Music_")) PlayerPrefs.SetString("MusicValues", item.name);
         if (item.name == "OptOutOn")
         {
             // The callback ignores the result string and re-reads IsMicOn to refresh the
             // indicators.
             ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "1", MicCallback);
         }
         else if(item.name == "OptOutOff")
         {
             ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "0", MicCallback);
         }
         else if (item.name == "CancelButton")
         {
             Destroy(gameObject);
             ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, "", null);
         }
         else if (item.name == "Sound_1")
         {
             gameManager.instance.sound = 1;
             if (gameManager.instance.sound == 1)
             {
                 mainCam.GetComponent<AudioSource>().Play();
             }
         }
         else if (item.name == "Sound_0")
         {
             gameManager.instance.sound = 0;
             // Stops the main camera's audio source at once, so the sound turns off without
             // waiting for a restart.
             mainCam.GetComponent<AudioSource>().Stop();
         }
         else if (item.name == "Music_1")
         {
             gameManager.instance.sfx = 1;
         }
         else if (item.name == "Music_0")
         {
             gameManager.instance.sfx = 0;
         }
         else if (item.name == "HperLink")
         {
             Application.OpenURL("http://www.studio.example/privacy-policy/");

         }
       
     }

     private void Update()
     {
         // Escape, which is also the Android back button, closes the pop-up the same way as
         // CancelButton.
         if (Input.GetKey(KeyCode.Escape))
         {
             Destroy(gameObject);
             ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, "", null);
         }
     }

     void MicCallback(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
     {
         CheckOptOutCondition();
     }

     void CheckOptOutCondition()
     {
         // The indicators are inverted: a live mic shows the "off" indicator, and a mic that is
         // off shows the "on" indicator.
         if (ExternalInterfaceHandler.Instance.IsMicOn)
         {
             _GoOptOutOffIndicator.SetActive(true);
             _GoOptOutOnIndicator.SetActive(false);
         }
         else
         {
             _GoOptOutOffIndicator.SetActive(false);
             _GoOptOutOnIndicator.SetActive(true);
         }
     }

    private void OnDestroy()
    {
        // Runs on every close path, so the home screen accepts input again after the pop-up goes.
        _HomeScreen._screenManager.EnableInput();
    }
}
