using UnityEngine;

public class GUIItemText : GUIItem 
{
    void Start()
    {
        // Set in Start, so earlier reads see the previous value.
        meGUIItemType = eGUI_ITEM_TYPE.Text;
    }
	
	// Update is called once per frame
	void Update () 
    {

	}
}
