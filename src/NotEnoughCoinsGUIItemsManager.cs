/*
 * Controls pop-up sub-screens: the not-enough-coins variants and the stamina pop-up, told apart by
 * their clone names. Start makes "subscreen2" the active screen manager group and fills the title
 * and power texts. Escape, or any selection, hands an item to the screen manager's sub-screen
 * delegate, which belongs to the screen that opened the pop-up.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotEnoughCoinsGUIItemsManager : GUIItemsManager
{
	public GUIItemButton _closeButton1;										// used as Back Button
	public ScreenManager _subScreenManager;
	/// <summary>
	/// Latches after the first Escape close, because GetKey stays true on every frame the key is
	/// held.
	/// </summary>
	bool back;
    public Text Title;
    public Text power;
	
	void Awake()
	{
		
	}

	void Start ()
	{
		Init();
		back=false;
        string[] screenManagerGroup = new string[1];
        screenManagerGroup[0] = "subscreen2";
        GameObject screenManagerObj = GameObject.Find("ScreenManagerHandler");

        if (screenManagerObj != null)
            screenManagerObj.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(screenManagerGroup);

        if (gameObject.name=="NotEnoughCoin_R(Clone)")
        {
            // The shop manager's _instance must exist when the _R variant starts.
            Title.text=ShopPlayerScrollGUIItemManager._instance.PopUpTitle;
            power.text = ShopPlayerScrollGUIItemManager._instance.EarnedPower.ToString();
        }

        if (gameObject.name=="StraminaPopupScreen(Clone)")
        {
            // The first open pause screen found supplies the amount. For example, "50" gives
            // "Stamina 50% Increased".
            if(GameObject.Find("PauseScreenGamePlay(Clone)")!=null)
            {
                Title.text="Stamina "+PauseScreenGamePlayGUIItemManager._Instance._StaminaIncreased+"% Increased";
            }

            else if (GameObject.Find("PauseScreenChallenge(Clone)") != null)
            {
                Title.text = "Stamina " + PauseScreenChallengeGUIItemManager._Instance._StaminaIncreased + "% Increased";
            }

            else if (GameObject.Find("PauseScreenTournament(Clone)") != null)
            {
                Title.text = "Stamina " + PauseScreenTournamentGUIItemManager._Instance._StaminaIncreased + "% Increased";
            }
        }
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            // Contains does not match "NotEnoughCoin_R(Clone)", so that variant does not close on
            // Escape here.
            if (transform.name.Contains("NotEnoughCoin(Clone)") && !back)
            {
                Debug.Log("close");
                if (_screenManager.subScreenDelegate != null)
                {
                    _screenManager.subScreenDelegate (_closeButton1);
                    back = true;
                }
            }
        }

        if (Input.GetKey(KeyCode.Escape))
        {
            if (transform.name.Contains("StraminaPopupScreen(Clone)") && !back)
            {
                Debug.Log("close");
                if (_screenManager.subScreenDelegate != null)
                {
                    _screenManager.subScreenDelegate(_closeButton1);
                    back = true;
                }
            }
        }
    }

	public override void OnSelectedEvent(GUIItem item)
	{
        Debug.Log("no coins---");
        Destroy(GameObject.Find("PopUpScreenManger(Clone)"));
        // Destroy takes effect at the end of the frame, so the calls below still run on this
        // object.
        Destroy(gameObject);
        // Gone at once, without its exit animation, so the scroll camera comes back here too.
        OnExitAnimationCompleted();
		if (_screenManager.subScreenDelegate != null)
			_screenManager.subScreenDelegate(item);
		
	}
	
	public override void OnExitAnimationCompleted()
	{
        // GameObject.Find returns only active objects, so a camera found here is cached without
        // being activated.
        if (gameManager.instance.scrollCam == null)
        {
            gameManager.instance.scrollCam = GameObject.Find("ScrollCamera(Clone)");
        }
        else
        {
            gameManager.instance.scrollCam.SetActive(true);
        }
	}
}
