using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// "PlayerVsAIScreen": shows the player and the opponent for a moment, then loads the match HUD
/// that userdata names.
/// </summary>
public class PlayerVsAIScreenGUIItemsManager : GUIItemsManager
{
	public Text playerName;
	public Text aiName;
	public Image playerPic;
	public Image aiPic;
	public float _fShowTime = 2;

	void Start()
	{
		Init();
		playerName.text = gameManager.instance.PlayerName;
		aiName.text = gameManager.instance.AIname;
		playerPic.sprite = gameManager.instance.PlayerPic;
		aiPic.sprite = gameManager.instance.AIpic;
	}

	public override void OnEntryAnimationCompleted()
	{
		StartCoroutine(LoadGameArea());
	}

	IEnumerator LoadGameArea()
	{
		yield return new WaitForSeconds(_fShowTime);
		_screenManager.LoadScreen(_screenManager.userdata);
	}
}
