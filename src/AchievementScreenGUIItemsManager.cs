using UnityEngine;

/// <summary>
/// Achievement pop-up; the script that shows it closes it.
/// </summary>
public class AchievementScreenGUIItemsManager : GUIItemsManager
{
	void Start()
	{
		Init();
	}
}
