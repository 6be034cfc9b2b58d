/*
 * Runs the daily bonus picker: Start fills each value text from DailyBonusHandler._arrData and
 * hides all value boxes. Clicking a numbered button records its index, marks it, spawns particles,
 * stops the other buttons and reveals its value. Coroutines then reveal the rest one by one and,
 * after two seconds, send the choice through DailyBonusHandler.SendCallBack and close the screen.
 * The close button sends and closes at once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Attach this script with Bonus selection screen.
/// 
/// </summary>
public class BonusScreenGUIItemsManager : GUIItemsManager
{
    public GameObject particleEffect;           // to show particle effect on selection of bonus

    public List<Transform> _bonusButtons;
    public List<Transform> _bonusValues;
    public GUIItemText[] _bonusValueText;

    /// <summary>
    /// -1 means no bonus chosen yet; SendCallBack turns it into a bonus of 0.
    /// </summary>
    private int selectedBonusIndex = -1;
    private Camera UICam;
    private bool mbButtonClicked;

    /// <summary>
    /// Its Unity internal method need to call for every GUI_Items_Manager
    /// </summary>
    void Start()
    {

        Init ( );

        mbButtonClicked = false;
        UICam = DailyBonusHandler.instance.getUICamera();
        for (int i = 0; i < _bonusValueText.Length; i++)
        {
            // Text i shows _arrData[i], so _bonusValueText must be no longer than _arrData and
            // ordered like the buttons.
            _bonusValueText[i].gameObject.GetComponent<Text>().text = DailyBonusHandler.instance._arrData[i].ToString();
        }
        foreach (Transform bonusValue in _bonusValues)
        {
            bonusValue.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Handles a click on one of the bonus buttons or on the close button.
    /// Closing sends the selected bonus to the callback and
    /// returns to the main screen manager group.
    /// </summary>
    public override void OnSelectedEvent(GUIItem item)
    {
        // Clicks are ignored until the manager reaches the Settled state.
        if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
           
            // Button names map to zero-based indices, e.g. Bonus4Button selects index 3 and so
            // _arrData[3].
            switch(item.name)
            {
                case "Bonus1Button":
                    OnBonusButtonClick(0, item);
                    break;
                case "Bonus2Button":
                    OnBonusButtonClick(1, item);
                    break;
                case "Bonus3Button":
                    OnBonusButtonClick(2, item);
                    break;
                case "Bonus4Button":
                    OnBonusButtonClick(3, item);
                    break;
                case "Bonus5Button":
                    OnBonusButtonClick(4, item);
                    break;
                case "Bonus6Button":
                    OnBonusButtonClick(5, item);
                    break;
				case "Bonus7Button":
					OnBonusButtonClick(6, item);
					break;
				case "Bonus8Button":
					OnBonusButtonClick(7, item);
					break;
				case "Bonus9Button":
					OnBonusButtonClick(8, item);
					break;
                case "CloseButton":
                    {
                        // SendCallBack clears the stored callback after calling it, so if
                        // closeScreen later calls it again no second value is delivered.
                        DailyBonusHandler.instance.SendCallBack(selectedBonusIndex);
                        GameObject _screenManagerHandler = GameObject.Find("ScreenManagerHandler");
                        if(_screenManagerHandler != null)
                            _screenManagerHandler.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(new string[] { "mainManager" });
                         
                        _screenManager.closeScreenManager();
                    }
                    break;

            }
        }
    }

    public override void OnEntryAnimationCompleted()
    {
        DailyBonusHandler.instance.mainScreenManager.DisableInput();
    }

    public void OnBonusButtonClick(int buttonIndex, GUIItem item)
    {
        mbButtonClicked = true;
        selectedBonusIndex = buttonIndex;

        item.GetComponent<Image>().sprite = item.GetComponent<GUIItemButton>()._texSelectedState;

        Vector3 viewportPoint = Input.mousePosition;
        // ScreenToWorldPoint needs a depth, so the particle effect spawns 2 units in front of the
        // UI camera under the pointer.
        viewportPoint.z = 2.0f;
        Vector3 clickPoint = UICam.ScreenToWorldPoint(viewportPoint);

        Instantiate(particleEffect, clickPoint, Quaternion.identity);

        foreach (Transform btn in _bonusButtons)
        {
            // Every button, the chosen one included, gets its GUIItemButton component disabled.
            btn.GetComponent<GUIItemButton>().enabled = false;

            // Other buttons are reset to default scale and lose their Zooming component; the
            // chosen one keeps zooming, with a 2 second delay between animations.
            if (item.name != btn.name)
            {
                btn.GetComponent<Zooming>().SetDefaultScale();
                Destroy(btn.GetComponent<Zooming>());
            }
            else
            {
                btn.GetComponent<Zooming>()._btwAnimationDelay = 2.0f;
            }
        }
        // Builds the value box name from the first six characters, e.g. Bonus3Button gives
        // Bonus3Value.
        string valueBoxNameSrting = item.name.Substring(0, 6) + "Value";

        foreach (Transform bonusValue in _bonusValues)         // _bonusValues store all the no of values Transforms.
        {
            if (bonusValue.name == valueBoxNameSrting)
            {
                bonusValue.gameObject.SetActive(true);          // Activate only selected bonus value
                // Removing the revealed box lets ShowOtherBonusBoxes reveal only the rest; the
                // break right after keeps the foreach from continuing over the changed list.
                _bonusValues.Remove(bonusValue);                // and remove it from list
                break;
            }
        }

        StartCoroutine(ShowOtherBonusBoxes());
    }

    /// <summary>
    /// Using Coroutine showing all bonus box with delay of 0.1 second.
    /// </summary>
    /// <returns></returns>
    IEnumerator ShowOtherBonusBoxes()
    {
        // One second after the pick, each remaining value box appears 0.1 seconds after the
        // previous one, so with eight left that takes 0.8 seconds more.
        yield return new WaitForSeconds(1.0f);
        foreach (Transform bonusValue in _bonusValues)
        {
           
            yield return new WaitForSeconds(0.1f);
            bonusValue.gameObject.SetActive(true); 
        }

        StartCoroutine(closeScreen());
    }
    /// <summary>
    /// closing daily bonus screen after 2 second.
    /// </summary>
    /// <returns></returns>
    IEnumerator closeScreen()
    {
        // Two seconds after the last reveal, repeats the close button's steps with the chosen
        // index.
        yield return new WaitForSeconds(2.0f);
        DailyBonusHandler.instance.SendCallBack(selectedBonusIndex);
        GameObject _screenManagerHandler = GameObject.Find("ScreenManagerHandler");
        if (_screenManagerHandler != null)
            _screenManagerHandler.GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(new string[] { "mainManager" });
        _screenManager.closeScreenManager();
    }
   
}
