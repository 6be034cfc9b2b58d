using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// "ChallengeScreen": the challengers of ChallengerStatus, each marked when defeated. Picking one
/// starts a challenge against it through the loading screen; back goes home.
/// </summary>
public class ChallengeScreenGUIItemsManager : GUIItemsManager
{
	/// <summary>
	/// One name label and one defeated mark per challenger, in challengerData order; the items are
	/// named "Challenger1" to "Challenger8".
	/// </summary>
	public Text[] challengerName;
	public GameObject[] defeatedMark;
	public int games = 1;

	void Start()
	{
		Init();
		_screenManager = GameObject.Find("ScreenManager").GetComponent<ScreenManager>();
		ChallengerStatus.challengerStatusData[] challengers = ChallengerStatus.instance.challengerData;
		for (int i = 0; i < challengers.Length; i++)
		{
			challengerName[i].text = challengers[i].AIName;
			defeatedMark[i].SetActive(challengers[i].challengerstat == ChallengerStatus.challengerStatusData.challengerStat.defeated);
		}
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			return;
		}
		if (item.name.StartsWith("Challenger"))
		{
			SoundManager.instance.NormalButtonSoundEvent();
			int index = int.Parse(item.name.Substring("Challenger".Length)) - 1;
			gameManager.instance.challengeMode(ChallengerStatus.instance.challengerData[index].AIName, games);
			_screenManager.userdata = "GameAreaScreenChallenge";
			_screenManager.LoadScreen("LoadingEvlatecScreen");
		}
		else if (item.name == "BackButton")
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
