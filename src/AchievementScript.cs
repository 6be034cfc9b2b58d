/*
 * Tracks three kinds of achievement, each held in an inspector-set array whose entries go from
 * notearned to earned at most once: streak counts matched exactly, score thresholds reached, and
 * exact scores hit. achievementStatus walks the three arrays in turn and sends an id through
 * ExternalInterfaceHandler for each newly earned entry. It then calls the storage component, and
 * if anything was earned it spawns a popup. A coroutine asks that popup to exit after two seconds,
 * and the exit callback destroys it.
 */
using UnityEngine;
using System.Collections;

public class AchievementScript : MonoBehaviour
{
	/// <summary>
	/// Manager of the latest popup, shared by achievementStatus, DeletPopUp and
	/// managerExitCallBack; each new popup overwrites it.
	/// </summary>
	private GUIItemsManager _manager;

	//the score popup //
	public GameObject scorePopUp;
	public GameObject achievementPopUp;
	private dataStorageInDeviceManager dataStorageInDeviceManagerVar;
	[System.Serializable]
	public class AchievementDataStreak
	{
		public int streakcount;
		public enum achievement{notearned = 0,earned = 1};
		public achievement achievementEarnedStatus;
	}
	
	//this variable holds the achievement data for score achievement based of score. 
	[System.Serializable]
	public class AchievementDataScore
	{
		public int score;
		public enum achievement{notearned = 0,earned = 1};
		public achievement achievementEarnedStatus; 
	}
	
	//this variable holds the achievement data for exact score
	[System.Serializable]
	public class AchievementDataExactScore
	{
		public int exactscore;
		public enum achievement{notearned = 0,earned = 1};
		public achievement achievementEarnedStatus; 
	}
	
	
	
	/// <summary>
	/// Set in Awake, so it points at the most recently awakened instance.
	/// </summary>
	public static AchievementScript instance;
	/// <summary>
	/// Raised by any newly earned entry during a call, and cleared before the popup spawns so the
	/// next call starts false.
	/// </summary>
	public bool popupflag;
	/// <summary>
	/// Shared counter for all three loops.
	/// </summary>
	private int i;

	public AchievementDataStreak[] achievementDatastreak;
	public AchievementDataScore[] achievementDatascore;
	public AchievementDataExactScore[] achievementDataexactscore;

	// Use this for initialization
	void Awake ()
	{
		instance = this;
		// Looked up by type name on this GameObject; the as cast gives null if it is absent.
		dataStorageInDeviceManagerVar = gameObject.GetComponent("dataStorageInDeviceManager") as dataStorageInDeviceManager;
	}
	
	//marks newly earned achievements, reports each one by its id and shows the popup.
	public void achievementStatus(int streakNo,int score)
	{
		for(i=0;i<achievementDatastreak.Length;i++)
		{
			if(achievementDatastreak[i].streakcount == streakNo)
			{
				if(achievementDatastreak[i].achievementEarnedStatus != AchievementDataStreak.achievement.earned)
				{
					achievementDatastreak[i].achievementEarnedStatus = AchievementDataStreak.achievement.earned;
					// The array index, not streakcount, picks the id: entries 0–3 send "1"–"4",
					// while later entries are still marked earned and raise the popup but send
					// nothing.
					if(i==0)
					{
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"1",null);
					}
					else if(i==1)
					{
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"2",null);
					}
					else if(i==2)
					{
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"3",null);
					}
					else if(i==3)
					{
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"4",null);
					}
					popupflag = true;
				}
			}
			
		}
		for(i=0;i<achievementDatascore.Length;i++)
		{
			// A threshold test, so one score can earn several entries: with thresholds 100, 200
			// and 500, a score of 250 earns indices 0 and 1 and sends "5" and "6".
			if(score >= achievementDatascore[i].score)
			{
				if(achievementDatascore[i].achievementEarnedStatus != AchievementDataScore.achievement.earned)
				{
					achievementDatascore[i].achievementEarnedStatus = AchievementDataScore.achievement.earned;
					if(i==0)
					{
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"5",null);
					}
					else if(i==1)
					{
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"6",null);
					}
					else if(i==2)
					{
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"7",null);
					}
					popupflag = true;
				}
			}
		}
		for(i=0;i<achievementDataexactscore.Length;i++)
		{
			// Equality only; indices 0–2 send "8"–"10".
			if(score == achievementDataexactscore[i].exactscore)
			{
				if(achievementDataexactscore[i].achievementEarnedStatus != AchievementDataExactScore.achievement.earned)
				{
					achievementDataexactscore[i].achievementEarnedStatus = AchievementDataExactScore.achievement.earned;
					if(i==0)
					{
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"8",null);
					}
					else if(i==1)
					{
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"9",null);
					}
					else if(i==2)
					{
						ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,"10",null);
					}
					popupflag = true;
				}
			}
		}
		
		// Runs on every call, whether or not anything was newly earned.
		dataStorageInDeviceManagerVar.DataFromDevice(false);
		if (popupflag)
		{
			popupflag = false;
			// The spawned copy replaces the scorePopUp field, and achievementPopUp stays the
			// source prefab.
			scorePopUp = Instantiate(achievementPopUp) as GameObject;
			_manager = scorePopUp.GetComponent<AchievementScreenGUIItemsManager>();
			_manager.onExitCompleteCallBack = managerExitCallBack;
			if(_manager != null)
			{
				StartCoroutine(DeletPopUp(2f));
			}
		}
	}
	
	IEnumerator DeletPopUp(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		

		if(_manager != null)
		{
			// Entering Exiting starts the popup's exit, and the callback registered in
			// achievementStatus then destroys it.
			_manager.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		}
	}


	void managerExitCallBack()
	{
		// Destroys whichever popup _manager references at the time the callback runs.
		Destroy(_manager.gameObject);
	}


}
