/*
 * Runs the welcome screen. Awake hides banner ads, and Start sets the sound state to gui. The name
 * input is turned on only after the entry animation ends. When the play button is pressed, the
 * input is turned off, the profile picture index is taken from the child names, and the home
 * screen is loaded. Then the picture and index are saved to gameManager and device data is
 * processed.
 */
using UnityEngine;

public class welcomeScreenGUIItemsManager : GUIItemsManager
{
    public GameObject playertextue;
    private int PlayerIndex;
    public GameObject Inputtextfield;
    void Awake()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads);
    }
    // Use this for initialization	
    void Start()
    {
        Init();
        SoundManager.instance.SoundStatefunction(SoundManager.soundstateInGame.gui);
        Inputtextfield.GetComponent("InputTextManager");
    }

    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
            if (item.name.Equals("LetsPlayButton"))
            {
                (Inputtextfield.GetComponent("InputTextManager") as InputTextManager).enabled = false;
                // The index comes from a child named like Player_3, which gives 3. If several
                // children match, the last one in order wins. If none match, the earlier value is
                // kept.
                foreach (Transform _tgm in transform)
                {
                    string[] _a = _tgm.name.Split('_');
                    if (_a[0] == "Player")
                    {
                        PlayerIndex = (int.Parse(_a[1]));
                    }
                }
                _screenManager.LoadScreen("HomeScreenButton");
                gameManager.instance.PlayerPic = playertextue.GetComponent<UnityEngine.UI.Image>().sprite;
                gameManager.instance.PlayerProfilePicIndex = PlayerIndex;
                dataStorageInDeviceManager.instance.DataFromDevice(false);
            }
        }
    }

    public override void OnEntryAnimationCompleted()
    {
        (Inputtextfield.GetComponent("InputTextManager") as InputTextManager).enabled = true;
    }
}
