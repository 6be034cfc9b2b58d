using UnityEngine;

/// <summary>
/// Stats screen ("PlayerProfileScreen"): its TextManager (isprofileScreenText) shows the player's
/// figures; back returns home.
/// </summary>
public class PlayerProfileScreenGUIItemsManager : GUIItemsManager
{
	void Start()
	{
		Init();
		GetComponent<TextManager>().scoreUpdation();
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && item.name == "BackButton")
		{
			OnBackButton();
		}
	}

	public override void OnBackButton()
	{
		SoundManager.instance.NormalButtonSoundEvent();
		_screenManager.LoadScreen("HomeScreenButton");
	}
}
