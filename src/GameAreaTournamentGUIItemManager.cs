/*
 * Runs the tournament gameplay HUD. Awake asks for a top banner ad, turns background full-screen
 * ads off and logs a "Gameplay" analytics screen. Start shows both stamina bars and copies names,
 * sets and scores from scoreManager and gameManager into two parallel groups of Text fields. When
 * the entry animation ends, doFunction acts on the current game state, CheckInternet reveals the
 * group matching the ISADSRemoved preference, and the break-point popup is enabled. The pause
 * button and the back button both hide the stamina bars, load PauseScreenTournament and switch to
 * the pause state, unless a SetWinnerPopUp clone is present.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameAreaTournamentGUIItemManager : GUIItemsManager
{
	/// <summary>
	/// Spawned into staminaCam only when the game state is None at the end of the entry animation.
	/// </summary>
	public GameObject staminacameraPrefab;

	public GameObject staminaCam;

	/// <summary>
	/// Fields ending in Ads form the layout shown when ISADSRemoved is 0, and the AdsRemoved fields
	/// mirror them for the value 1; Start fills both groups, so either one can be revealed later.
	/// </summary>
	public Text AINameAds;

	public Text PlayerNameAds;

	public Text playerSetAds;

	public Text aiSetAds;

	public Text playerScoreAds;

	public Text aiScoreAds;

	public Text AINameAdsRemoved;

	public Text PlayerNameAdsRemoved;

	public Text playerSetAdsRemoved;

	public Text aiSetAdsRemoved;

	public Text playerScoreAdsRemoved;

	public Text aiScoreAdsRemoved;

	/// <summary>
	/// Start puts the AI and player names into these stamina labels, not stamina values.
	/// </summary>
	public Text aistaminaAds;

	public Text playerstaminaAds;

	/// <summary>
	/// CheckInternet only ever activates these objects; nothing in this class deactivates them.
	/// </summary>
	public GameObject AINameAdsObj;

	public GameObject PlayerNameAdsObj;

	public GameObject playerSetAdsObj;

	public GameObject aiSetAdsObj;

	public GameObject playerScoreAdsObj;

	public GameObject aiScoreAdsObj;

	public GameObject AINameAdsRemovedObj;

	public GameObject PlayerNameAdsRemovedObj;

	public GameObject playerSetAdsRemovedObj;

	public GameObject aiSetAdsRemovedObj;

	public GameObject playerScoreAdsRemovedObj;

	public GameObject aiScoreAdsRemovedObj;

	public GameObject AiScoreAdsBG;

	public GameObject PlayerScoreAdsBG;

	public GameObject AiScoreAdsRemovedBG;

	public GameObject PlayerScoreAdsRemovedBG;

	public GameObject PauseButtonAds;

	public GameObject PauseButtonAdsRemoved;

	private GameObject ai;

	/// <summary>
	/// Reset to false in Start; RemoveAdHead sets it once, and later calls return early.
	/// </summary>
	private bool isAdHeadRemoved;

	private void Awake()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads);
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "Gameplay", null);
	}

	private void Start()
	{
		// The bars are switched on again here because the pause and back paths switch them off.
		scoreManager.instance.AIStaminaObj.SetActive(value: true);
		playerControlScript.instance.playerStaminObj.SetActive(value: true);
		scoreManager.instance.AIStaminaEmptyBar.SetActive(value: true);
		playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(value: true);
		isAdHeadRemoved = false;
		Init();
		// Both groups get identical values, so the score matches whichever layout is shown; for
		// example, a Playerscore of 3 becomes "3" in both playerScoreAds and
		// playerScoreAdsRemoved.
		playerScoreAds.GetComponent<Text>().text = scoreManager.instance.Playerscore.ToString();
		playerSetAds.GetComponent<Text>().text = scoreManager.instance.PlayerSet.ToString();
		aiSetAds.GetComponent<Text>().text = scoreManager.instance.AISet.ToString();
		aiScoreAds.GetComponent<Text>().text = scoreManager.instance.AIscore.ToString();
		PlayerNameAds.GetComponent<Text>().text = gameManager.instance.PlayerName;
		AINameAds.GetComponent<Text>().text = gameManager.instance.AIname;
		playerScoreAdsRemoved.GetComponent<Text>().text = scoreManager.instance.Playerscore.ToString();
		playerSetAdsRemoved.GetComponent<Text>().text = scoreManager.instance.PlayerSet.ToString();
		aiSetAdsRemoved.GetComponent<Text>().text = scoreManager.instance.AISet.ToString();
		aiScoreAdsRemoved.GetComponent<Text>().text = scoreManager.instance.AIscore.ToString();
		PlayerNameAdsRemoved.GetComponent<Text>().text = gameManager.instance.PlayerName;
		AINameAdsRemoved.GetComponent<Text>().text = gameManager.instance.AIname;
		aistaminaAds.GetComponent<Text>().text = gameManager.instance.AIname;
		playerstaminaAds.GetComponent<Text>().text = gameManager.instance.PlayerName;
		// The reference is cached once; if AIManager.instance.ai is reassigned later, this field
		// still holds the old object.
		ai = AIManager.instance.ai;
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		// Selections in any state other than Settled are dropped, and so is the RemoveAdHead call
		// at the end.
		if (meState != eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			return;
		}
		if (item.name == "PauseButtonGameAds" || item.name == "PauseButtonGameAdsRemoved")
		{
			// Pausing is blocked while a SetWinnerPopUp clone exists, so the pause screen cannot
			// open over a set result.
			if (!(GameObject.Find("SetWinnerPopUp(Clone)") != null))
			{
				SoundManager.instance.NormalButtonSoundEvent();
				scoreManager.instance.AIStaminaObj.SetActive(value: false);
				playerControlScript.instance.playerStaminObj.SetActive(value: false);
				scoreManager.instance.AIStaminaEmptyBar.SetActive(value: false);
				playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(value: false);
				_screenManager.LoadScreen("PauseScreenTournament");
				gameManager.instance.gameStateFunction(gameManager.State.pauseState);
			}
		}
		// This runs for every settled selection, not only for the pause buttons.
		RemoveAdHead();
	}

	public override void OnEntryAnimationCompleted()
	{
		// The game state is acted on first, then the matching HUD group is revealed, then the
		// break-point popup is enabled.
		doFunction();
		CheckInternet();
		scoreManager.instance.EnablingBreakPointPopUp();
	}

	public override void OnExitAnimationCompleted()
	{
		// Invoke with Time.deltaTime delays the call by roughly one frame's duration.
		Invoke("RemoveAdHead", Time.deltaTime);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads);
	}

	private void Enable()
	{
	}

	private void doFunction()
	{
		// TextManager is looked up on this object by its type name.
		TextManager textManager = base.gameObject.GetComponent("TextManager") as TextManager;
		switch (gameManager.instance.gameState)
		{
		// On first entry, the stamina camera is spawned and ball generation starts; the bars are
		// already on from Start.
		case gameManager.State.None:
			staminaCam = UnityEngine.Object.Instantiate(staminacameraPrefab);
			textManager.istournamentText = true;
			ballGenerator.instance.generateBallTraining();
			break;
		// A rematch switches the bars back on, re-applies the rematch state and generates a new
		// ball.
		case gameManager.State.rematchState:
			scoreManager.instance.AIStaminaObj.SetActive(value: true);
			playerControlScript.instance.playerStaminObj.SetActive(value: true);
			scoreManager.instance.AIStaminaEmptyBar.SetActive(value: true);
			playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(value: true);
			textManager.istournamentText = true;
			gameManager.instance.gameStateFunction(gameManager.State.rematchState);
			ballGenerator.instance.generateBallTraining();
			break;
		// A resume restores the bars and the state but generates no ball, so play continues with
		// the existing one.
		case gameManager.State.resumeState:
			scoreManager.instance.AIStaminaObj.SetActive(value: true);
			playerControlScript.instance.playerStaminObj.SetActive(value: true);
			scoreManager.instance.AIStaminaEmptyBar.SetActive(value: true);
			playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(value: true);
			textManager.istournamentText = true;
			gameManager.instance.gameStateFunction(gameManager.State.resumeState);
			break;
		}
	}

	public override void OnBackButton()
	{
		// Same steps as the pause button, but with no button sound, and RemoveAdHead runs only
		// when the pause actually happens.
		if (!(GameObject.Find("SetWinnerPopUp(Clone)") != null))
		{
			scoreManager.instance.AIStaminaObj.SetActive(value: false);
			playerControlScript.instance.playerStaminObj.SetActive(value: false);
			scoreManager.instance.AIStaminaEmptyBar.SetActive(value: false);
			playerControlScript.instance.PlayerStaminaEmptyBar.SetActive(value: false);
			_screenManager.LoadScreen("PauseScreenTournament");
			gameManager.instance.gameStateFunction(gameManager.State.pauseState);
			RemoveAdHead();
		}
	}

	public void CheckInternet()
	{
		// GetInt returns 0 for a missing key, so the ads layout is the default; values other than
		// 0 and 1 reveal neither group.
		if (PlayerPrefs.GetInt("ISADSRemoved") == 0)
		{
			AiScoreAdsBG.SetActive(value: true);
			PlayerScoreAdsBG.SetActive(value: true);
			PauseButtonAds.SetActive(value: true);
			AINameAdsObj.SetActive(value: true);
			PlayerNameAdsObj.SetActive(value: true);
			playerSetAdsObj.SetActive(value: true);
			aiSetAdsObj.SetActive(value: true);
			playerScoreAdsObj.SetActive(value: true);
			aiScoreAdsObj.SetActive(value: true);
		}
		else if (PlayerPrefs.GetInt("ISADSRemoved") == 1)
		{
			AiScoreAdsRemovedBG.SetActive(value: true);
			PlayerScoreAdsRemovedBG.SetActive(value: true);
			PauseButtonAdsRemoved.SetActive(value: true);
			AINameAdsRemovedObj.SetActive(value: true);
			PlayerNameAdsRemovedObj.SetActive(value: true);
			playerSetAdsRemovedObj.SetActive(value: true);
			aiSetAdsRemovedObj.SetActive(value: true);
			playerScoreAdsRemovedObj.SetActive(value: true);
			aiScoreAdsRemovedObj.SetActive(value: true);
		}
	}

	private void RemoveAdHead()
	{
		if (isAdHeadRemoved)
		{
			return;
		}
		isAdHeadRemoved = true;
	}
}
