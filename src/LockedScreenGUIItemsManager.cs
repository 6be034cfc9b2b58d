/*
 * Forwards each item selected after the manager has settled to the screen manager's sub-screen
 * delegate, if one is set.
 */
using UnityEngine;

public class LockedScreenGUIItemsManager : GUIItemsManager
{
	void Start ()
	{
		Init();
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(_screenManager.subScreenDelegate != null)
			{
				_screenManager.subScreenDelegate(item);
			}
		}
	}
	
	public override void OnExitAnimationCompleted()
	{
	}
}
