/*
 * Runs the in-game training screen: once Settled, the pause button opens the pause screen, pauses
 * the game and disables machineScripts. After the entry animation, the game is resumed only when
 * gameManager is in resumeState. The other listed states do nothing.
 */
using UnityEngine;

public class TrainingScreenGUIItemManager : GUIItemsManager
{

// Use this for initialization	
void Start ()
{
Init();	
}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled) {
			
			if(item.name.Equals("PauseButton"))
			{
				SoundManager.instance.NormalButtonSoundEvent();
				_screenManager.LoadScreen("PauseScreen");
				gameManager.instance.gameStateFunction(gameManager.State.pauseState);
				// Turns off the machine component while paused.
				machineScripts.instance.enabled = false;
			}
		}
	}
    public override void OnEntryAnimationCompleted()
    {
        doFunction();
    }

    void doFunction()
    {

        switch (gameManager.instance.gameState)
        {   

            case gameManager.State.resumeState:
                // Re-applies resumeState through gameStateFunction.
                gameManager.instance.gameStateFunction(gameManager.State.resumeState);
                break;
            case gameManager.State.pauseState:
                break;  
            case gameManager.State.rematchState:
                break;        
            case gameManager.State.giveUpState:
                break;
            case gameManager.State.None:
				break;
            }
    }
}
