using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A GUIItem with normal, hover and selected sprites for its Image.
/// </summary>
public class GUIItemButton : GUIItem
{
	public Sprite _texNormalState;
	public Sprite _texHoverState;
	public Sprite _texSelectedState;

	void Start()
	{
		meGUIItemType = eGUI_ITEM_TYPE.Button;
	}

	public void SetSelected(bool selected)
	{
		Image image = GetComponent<Image>();
		if (image != null)
		{
			image.sprite = selected ? _texSelectedState : _texNormalState;
		}
	}
}
