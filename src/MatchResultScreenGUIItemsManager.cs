using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// End of an exhibition or challenge match ("ExhibitionWinScreen", "ExhibitionLostScreen",
/// "ChallengeWinScreen", "ChallengeLostScreen"): shows the games won by each side; home goes back
/// through the loading screen, which gives the match up.
/// </summary>
public class MatchResultScreenGUIItemsManager : GUIItemsManager
{
	public Text playerName;
	public Text aiName;
	public Text playerGames;
	public Text aiGames;

	void Start()
	{
		Init();
		playerName.text = gameManager.instance.PlayerName;
		aiName.text = gameManager.instance.AIname;
		playerGames.text = scoreManager.instance.PlayerwinCount.ToString();
		aiGames.text = scoreManager.instance.AIwinCount.ToString();
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && item.name == "HomeButton")
		{
			OnBackButton();
		}
	}

	public override void OnBackButton()
	{
		SoundManager.instance.NormalButtonSoundEvent();
		_screenManager.userdata = "HomeScreenButton";
		_screenManager.LoadScreen("LoadingEvlatecScreen");
	}
}
