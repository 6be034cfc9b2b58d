using UnityEngine;

/// <summary>
/// Challenge HUD ("GameAreaScreenChallenge"): the exhibition HUD, but pausing opens the challenge
/// pause.
/// </summary>
public class GameAreaChallengeGUIItemManager : GameAreaGUIItemManager
{
	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && (item.name == "PauseButtonGameAds" || item.name == "PauseButtonGameAdsRemoved"))
		{
			SoundManager.instance.NormalButtonSoundEvent();
			OnBackButton();
			return;
		}
		base.OnSelectedEvent(item);
	}

	public override void OnBackButton()
	{
		// No pause while the game-won pop-up is up.
		if (GameObject.Find("SetWinnerPopUp(Clone)") == null)
		{
			scoreManager.instance.AIStaminaObj.SetActive(false);
			playerControlScript.instance.playerStaminObj.SetActive(false);
			scoreManager.instance.AIStaminaEmptyBar.SetActive(false);
			playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(false);
			_screenManager.LoadScreen("PauseScreenChallenge");
			gameManager.instance.gameStateFunction(gameManager.State.pauseState);
		}
	}
}
