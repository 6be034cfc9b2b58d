/*
 * Shows the set winner's name and, when the player taps or goes back, starts the next serve and
 * removes this screen. The parity of ballGenerator.instance.serveChange decides the serve. When it
 * is even, the training-AI ball coroutine starts. When it is odd, the AI serves through its
 * AIController. OnExitAnimationCompleted runs the same serve choice without destroying anything.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetScreenGUIItemsManager : GUIItemsManager 
{
	ScreenManager  _subScreenManager;

    public Text winnerNameText;
    [SerializeField]
    GameObject ai;
	
	void Start () 
	{
        Init();
        // Cached here because both serve paths below read its AIController component.
        ai= AIManager.instance.ai;

        // A winnerID of 1 shows the player's name; any other value shows the AI's name.
        if (scoreManager.instance.winnerID == 1)
        {     
                                    winnerNameText.text = gameManager.instance.PlayerName;
        }
        else
        {
            winnerNameText.text = gameManager.instance.AIname;
        }
	}

    public override void  OnSelectedEvent( GUIItem item  )
    {
        // Taps are ignored until the manager is settled, so a tap during an animation does
        // nothing.
        if( this.meState == eGUI_ITEMS_MANAGER_STATE.Settled && item.name == "TapButton" )
        {
                OnBackButton();
        }
    }
    public override void OnExitAnimationCompleted()
    {
        // Example: serveChange 2 is even, so the training-AI coroutine runs; serveChange 3 is odd,
        // so the AI serves.
        if((ballGenerator.instance.serveChange)%2 == 0)
        {
            ballGenerator.instance.generationCoroutineTrainingAI();
        }
        else
        {
            ballGenerator.instance.generateBallaiServe(ai.GetComponent<AIController>());
        }
     }
    //for back button 
    public override void OnBackButton()
    {
        if ((ballGenerator.instance.serveChange)%2 == 0)
        {
                    ballGenerator.instance.generationCoroutineTrainingAI();
        }
        else
        {
                    ballGenerator.instance.generateBallaiServe(ai.GetComponent<AIController>());
        }

        GameObject popUpscreenManager = GameObject.Find("PopUpScreenManger(Clone)");
        ScreenManager  popUpscreenManagerScript    = (ScreenManager) popUpscreenManager.GetComponent( "ScreenManager" );

        // The owning screen manager's object is destroyed first, then this object, which closes
        // the whole overlay.
        Destroy(this._screenManager.gameObject);
        Destroy(this.gameObject);

    }
}
