/*
 * Short-lived pop-up that copies its sprite and text from InstructionManager when it starts. After
 * the entry animation it waits _fDelayTime seconds, then switches to the exiting state with a
 * callback that destroys the object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class InstructionScreenGUIItemsManager : GUIItemsManager {
    private GUIItemsManager _manager ;
    public float _fDelayTime = 0;

    public GUIItemText InstructionText;
    public GUIItemImage InstructorImage;
    void Start ( )
    {
       Init ( );
       InstructorImage.GetComponent<Image>().sprite = InstructionManager.instance.getEmotionTexture;
       InstructionText.GetComponent<Text>().text = InstructionManager.instance.getInstructionContent;
    }

 public override void OnSelectedEvent( GUIItem item ) 
    {
       
        // Selecting an item does nothing in any state.
        switch ( meState )
        {
            case ( eGUI_ITEMS_MANAGER_STATE.Settled ):
            break;
        }
    }

    public override void OnEntryAnimationCompleted( ) 
    {
        StartCoroutine(closeScreen());
    } 


    IEnumerator closeScreen()
    {
        yield return new WaitForSeconds(_fDelayTime);

        // Fetches this same component type from its own GameObject so the exit callback can be set
        // before the state change triggers the exit.
        _manager= GetComponent<InstructionScreenGUIItemsManager>();
        _manager.onExitCompleteCallBack = new GUIItemsManager.actionComplete(managerExitCallBack);
        _manager.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
    }

    void managerExitCallBack()
    {
        // Once the object is destroyed, InstructionManager's stored reference compares as null and
        // the next pop-up can be shown.
        Destroy(gameObject);
    }
}
