using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pop-up that names the side with the advantage for a moment, then closes itself.
/// </summary>
public class AdvantagepopUpGUIItemsManager : GUIItemsManager
{
	public string Name;
	public Text nameText;
	public float _fShowTime = 1;

	void Start()
	{
		Init();
		nameText.text = Name;
	}

	public override void OnEntryAnimationCompleted()
	{
		CloseAfter(_fShowTime);
	}
}
