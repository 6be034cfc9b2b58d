using UnityEngine;

public class GUIItemImage : GUIItem
{
	// Use this for initialization
	void Start () 
	{
		meGUIItemType = eGUI_ITEM_TYPE.Image;
		// Without an items manager, the item starts its own entry animation.
		if (_guiItemsManager == null) {
				MenuItemEntryAnim _menuItemEntryAnim = gameObject.GetComponent<MenuItemEntryAnim>();
				if (_menuItemEntryAnim != null)
					_menuItemEntryAnim.beginAnimationWithCallBack();
		}
	}
	// Update is called once per frame
	void Update () 
	{
		// Resized every frame to follow the viewport.
		UpdateSizeWithViewPort();
	}
}
