using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pop-up that shows "Deuce" or "Fault" for a moment, then closes itself.
/// </summary>
public class DeuceScreenGUIItemsManager : GUIItemsManager
{
	public Text deuceText;
	public float _fShowTime = 1;

	void Start()
	{
		Init();
	}

	public override void OnEntryAnimationCompleted()
	{
		CloseAfter(_fShowTime);
	}
}
