using UnityEngine;

/// <summary>
/// Tournament pause: the exhibition pause (give up, stamina top-ups, coins), but resuming goes
/// back to the tournament HUD.
/// </summary>
public class PauseScreenTournamentGUIItemManager : PauseScreenGamePlayGUIItemManager
{
	public static new PauseScreenTournamentGUIItemManager _Instance;

	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && item.name == "resumeButtonGame")
		{
			OnBackButton();
			return;
		}
		base.OnSelectedEvent(item);
	}

	public override void OnBackButton()
	{
		SoundManager.instance.NormalButtonSoundEvent();
		_screenManager.LoadScreen("GameAreaScreenTournament");
		gameManager.instance.gameState = gameManager.State.resumeState;
	}

	public override void OnEntryAnimationCompleted()
	{
		base.OnEntryAnimationCompleted();
		_Instance = this;
	}
}
