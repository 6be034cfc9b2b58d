/*
 * Tracks which AI opponents have been beaten and reacts only the first time each one is.
 * setChallengerStatus marks matching entries defeated, sends an achievement request through
 * ExternalInterfaceHandler, saves all progress through dataStorageInDeviceManager and spawns a
 * popup. A coroutine then sets the popup manager to Exiting after a delay, and managerExitCallBack
 * destroys it. The storage manager reads and writes challengerData by index, so the order of its
 * entries matters.
 */
using UnityEngine;
using System.Collections;

public class ChallengerStatus : MonoBehaviour {

	/// <summary>
	/// Fetched in Awake from this same GameObject, so the storage component must sit on it.
	/// </summary>
	private dataStorageInDeviceManager dataStorageInDeviceManagerVar;
	/// <summary>
	/// Holds only the newest popup, so a second defeat before the first popup exits replaces both
	/// references.
	/// </summary>
	private GUIItemsManager _manager;
	public GameObject scorePopUp;
	public GameObject achievementPopUp; 
	/// <summary>
	/// Position is persistent: entry i is saved under a key ending in i and picks the achievement
	/// identifier sent below.
	/// </summary>
	public challengerStatusData [] challengerData;

	[System.Serializable]
	public class challengerStatusData
	{
		public enum challengerStat
		{
			invincible = 0,
			defeated,
		}
		public int defeated;
		public string AIName;
		public challengerStat challengerstat ;
	}

	public static ChallengerStatus instance;
	void Awake()
	{
		// Assigned in Awake so the storage manager can reach challengerData through
		// ChallengerStatus.instance.
		instance = this;
		dataStorageInDeviceManagerVar = gameObject.GetComponent ("dataStorageInDeviceManager") as dataStorageInDeviceManager;
	}

	public void setChallengerStatus(string DefeatedAIName)
	{	
		int i;
		for (i=0; i<challengerData.Length; i++)
		{
			// The state check makes this fire once per entry: calling again with the same name
			// after a defeat does nothing.
			if(DefeatedAIName.Equals(challengerData[i].AIName) && challengerData[i].challengerstat != challengerStatusData.challengerStat.defeated)
			{
				challengerData[i].challengerstat = challengerStatusData.challengerStat.defeated;
				//Send Achievement Earned to Native Device (Android, iOS, Windows Etc.)
				if(i == 0)ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "11");
				if(i == 1)ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "12");
				if(i == 2)ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "13");
				if(i == 3)ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "14");
				if(i == 4)ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "15");
				if(i == 5)ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "16");
				if(i == 6)ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "17");
				if(i == 7)ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement, "18");

				// Saves after the state change, so the new defeated flag is written under its
				// index key.
				dataStorageInDeviceManagerVar.DataFromDevice(false); // false for Save Data && true for Update Data

				scorePopUp =  Instantiate (achievementPopUp) as GameObject;
				_manager = scorePopUp.GetComponent<AchievementScreenGUIItemsManager>();
				_manager.onExitCompleteCallBack = new GUIItemsManager.actionComplete (managerExitCallBack);
				if(_manager != null)
				{
					// After 2 seconds the coroutine starts the popup's exit.
					StartCoroutine(DeletPopUp(2));
                }
		    }
		}
	}
	
	IEnumerator DeletPopUp(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		if(_manager != null)
		{
			// Destruction happens later in managerExitCallBack, registered as the manager's
			// exit-complete callback, not here.
			_manager.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		}
	}

private void managerExitCallBack()
	{
		Destroy(_manager.gameObject);
	}


}
