using UnityEngine;

/// <summary>
/// A touchable element of a screen. A click on it goes to the manager that adopted it, while that
/// manager's screen manager takes input.
/// </summary>
public class GUIItem : MonoBehaviour
{
	public GUIItemsManager _guiItemsManager;
	public eGUI_ITEM_TYPE meGUIItemType;

	/// <summary>
	/// Size at the reference resolution; UpdateSizeWithViewPort keeps it in proportion to the
	/// screen height.
	/// </summary>
	public Vector3 _baseScale = Vector3.one;
	public float _referenceHeight = 720;

	void OnMouseUpAsButton()
	{
		if (enabled && _guiItemsManager != null && _guiItemsManager.TakesInput)
		{
			_guiItemsManager.OnSelectedEvent(this);
		}
	}

	public void UpdateSizeWithViewPort()
	{
		transform.localScale = _baseScale * (Screen.height / _referenceHeight);
	}
}
