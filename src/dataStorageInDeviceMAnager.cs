/*
 * Persists game progress in PlayerPrefs, storing every value as a string under a fixed key.
 * DataFromDevice either writes a fixed set of gameManager fields plus per-index flags from
 * ChallengerStatus, AchievementScript and TournamentManager (false), or reads them back (true),
 * and UpdateDataInDevice does each single get or set. Awake checks a "notFirstTime" key to detect
 * a first launch, saving in-memory defaults before it picks the first screen. Other scripts reach
 * it through the static instance and call DataFromDevice(false) after progress changes, as
 * ChallengerStatus and the scene-loaded scripts do.
 */
using UnityEngine;

public class dataStorageInDeviceManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake; ChallengerStatus and the scene-loaded scripts call DataFromDevice through it.
	/// </summary>
	public static dataStorageInDeviceManager instance;
	/// <summary>
	/// Must be assigned in the Inspector, because Awake calls LoadScreen on it straight away.
	/// </summary>
	public ScreenManager scrmanager;
	/// <summary>
	/// Used directly rather than through a static instance, so it must be assigned before any save
	/// or load runs.
	/// </summary>
	public AchievementScript achievementScr;
	public TournamentManager _sTournamentManager;

	// Use this for initialization
	void Awake () 
	{
		// Assigned before the first-launch save so that code reached from here already finds the
		// instance.
		instance = this;
		
		// GetInt returns 0 for a missing key, so on a fresh install the condition is true and the
		// first-run path runs.
		if(PlayerPrefs.GetInt ("notFirstTime") != 1)
		{
			// Writes the current in-memory values so that every key exists before any later load,
			// which parses most of them as numbers. This save reads gameManager,
			// ChallengerStatus.instance and TournamentManager.instance, so those must already be
			// set when this Awake runs.
			DataFromDevice(false);
			// Set only after the save, so a launch that stops before this line takes the first-run
			// path again.
			PlayerPrefs.SetInt("notFirstTime", 1);
			// A first launch opens WelcomeScreen, and every later launch opens HomeScreenButton.
			scrmanager.LoadScreen("WelcomeScreen");
		}
		else
		{
			scrmanager.LoadScreen("HomeScreenButton");
		}
	}

	//Get And Save Data Into Device For:
	public void DataFromDevice(bool isFromDevice)
	{
		// True loads from PlayerPrefs and false saves to it. Both branches must use exactly the
		// same key strings, or loaded values will not match what was saved.
		if(isFromDevice)
		{
		//Get Data
		gameManager.instance.totalGamePlayed = int.Parse(UpdateDataInDevice("totalGamePlayed", gameManager.instance.totalGamePlayed.ToString() + "", isFromDevice));

		gameManager.instance.TotalCoin = int.Parse(UpdateDataInDevice("TotalCoin", gameManager.instance.TotalCoin.ToString() + "", isFromDevice));

		gameManager.instance.rewardCoin = int.Parse(UpdateDataInDevice("rewardCoin", gameManager.instance.rewardCoin.ToString() + "", isFromDevice));

		gameManager.instance.shopPlayerPowerBarValue = int.Parse(UpdateDataInDevice("shopPlayerPowerBarValue", gameManager.instance.shopPlayerPowerBarValue.ToString() + "", isFromDevice));

		gameManager.instance.ShopPlayerSpeedBarValue = int.Parse(UpdateDataInDevice("ShopPlayerSpeedBarValue", gameManager.instance.ShopPlayerSpeedBarValue.ToString() + "", isFromDevice));

		gameManager.instance.ShopPlayerStaminaBarValue = int.Parse(UpdateDataInDevice("ShopPlayerStaminaBarValue", gameManager.instance.ShopPlayerStaminaBarValue.ToString() + "", isFromDevice));

		gameManager.instance.breakPointCount = int.Parse(UpdateDataInDevice("breakPointCount", gameManager.instance.breakPointCount.ToString() + "", isFromDevice));

		gameManager.instance.BreakpointSucess = int.Parse(UpdateDataInDevice("BreakpointSucess", gameManager.instance.BreakpointSucess.ToString() + "", isFromDevice));

		gameManager.instance.totalGameWin = int.Parse(UpdateDataInDevice("totalGameWin", gameManager.instance.totalGameWin.ToString() + "", isFromDevice));

		gameManager.instance.tournamentNumPlayed = int.Parse(UpdateDataInDevice("tournamentNumPlayed", gameManager.instance.tournamentNumPlayed.ToString() + "", isFromDevice));

		gameManager.instance.totalexhibitionPlayed = int.Parse(UpdateDataInDevice("totalexhibitionPlayed", gameManager.instance.totalexhibitionPlayed.ToString() + "", isFromDevice));

		gameManager.instance.totalChallengePlayed = int.Parse(UpdateDataInDevice("totalChallengePlayed", gameManager.instance.totalChallengePlayed.ToString() + "", isFromDevice));

		gameManager.instance.totalprofunPlayed = int.Parse(UpdateDataInDevice("totalprofunPlayed", gameManager.instance.totalprofunPlayed.ToString() + "", isFromDevice));

		gameManager.instance.evlatecHighScore = int.Parse(UpdateDataInDevice("evlatecHighScore", gameManager.instance.evlatecHighScore.ToString() + "", isFromDevice));

		gameManager.instance.challenge1totalPlayed = int.Parse(UpdateDataInDevice("challenge1totalPlayed", gameManager.instance.challenge1totalPlayed.ToString() + "", isFromDevice));
		gameManager.instance.challenge2totalPlayed = int.Parse(UpdateDataInDevice("challenge2totalPlayed", gameManager.instance.challenge2totalPlayed.ToString() + "", isFromDevice));
		gameManager.instance.challenge3totalPlayed = int.Parse(UpdateDataInDevice("challenge3totalPlayed", gameManager.instance.challenge3totalPlayed.ToString() + "", isFromDevice));
		gameManager.instance.challenge4totalPlayed = int.Parse(UpdateDataInDevice("challenge4totalPlayed", gameManager.instance.challenge4totalPlayed.ToString() + "", isFromDevice));
		gameManager.instance.challenge5totalPlayed = int.Parse(UpdateDataInDevice("challenge5totalPlayed", gameManager.instance.challenge5totalPlayed.ToString() + "", isFromDevice));
		gameManager.instance.challenge6totalPlayed = int.Parse(UpdateDataInDevice("challenge6totalPlayed", gameManager.instance.challenge6totalPlayed.ToString() + "", isFromDevice));
		gameManager.instance.challenge7totalPlayed = int.Parse(UpdateDataInDevice("challenge7totalPlayed", gameManager.instance.challenge7totalPlayed.ToString() + "", isFromDevice));
		gameManager.instance.challenge8totalPlayed = int.Parse(UpdateDataInDevice("challenge8totalPlayed", gameManager.instance.challenge8totalPlayed.ToString() + "", isFromDevice));

		gameManager.instance.checksceneloaded2 = int.Parse(UpdateDataInDevice("checksceneloaded2", gameManager.instance.checksceneloaded2.ToString() + "", isFromDevice));

		gameManager.instance.checksceneloaded3 = int.Parse(UpdateDataInDevice("checksceneloaded3", gameManager.instance.checksceneloaded3.ToString() + "", isFromDevice));

		gameManager.instance.stadium2Value = int.Parse(UpdateDataInDevice("stadium2Value", gameManager.instance.stadium2Value.ToString() + "", isFromDevice));

		gameManager.instance.stadium3Value = int.Parse(UpdateDataInDevice("stadium3Value", gameManager.instance.stadium3Value.ToString() + "", isFromDevice));

		gameManager.instance.stadiumActiveValue = int.Parse(UpdateDataInDevice("stadiumActiveValue", gameManager.instance.stadiumActiveValue.ToString() + "", isFromDevice));


		gameManager.instance.PlayerProfilePicIndex = int.Parse(UpdateDataInDevice("PlayerProfilePicIndex", gameManager.instance.PlayerProfilePicIndex.ToString() + "", isFromDevice));

		// The only value stored and loaded as raw text, with no parsing.
		gameManager.instance.PlayerName = UpdateDataInDevice("PlayerName", gameManager.instance.PlayerName, isFromDevice);

		gameManager.instance.NoofshopCoinBuy = int.Parse(UpdateDataInDevice("NoofshopCoinBuy", gameManager.instance.NoofshopCoinBuy.ToString() + "", isFromDevice));

		gameManager.instance.NoofStaminaBuyPause = int.Parse(UpdateDataInDevice("NoofStaminaBuyPause", gameManager.instance.NoofStaminaBuyPause.ToString() + "", isFromDevice));

		//Challenger
		for(int tempInt = 0; tempInt < ChallengerStatus.instance.challengerData.Length; tempInt++)
		{
			
			// The key is a fixed prefix plus the index: index 3 reads
			// "ChallengerStatus.challengerStatusData.challengerStat3". Only exactly "1" counts as
			// defeated, and any other value sets invincible, so a load overwrites the in-memory
			// state of every entry. The loop runs over the current array length, so reordering
			// entries in the Inspector moves the saved flags to different opponents.
			if(UpdateDataInDevice("ChallengerStatus.challengerStatusData.challengerStat" + tempInt.ToString(), "", isFromDevice) == "1")
		    {
                ChallengerStatus.instance.challengerData[tempInt].challengerstat = ChallengerStatus.challengerStatusData.challengerStat.defeated;
		    }
		    else
		    {
			    ChallengerStatus.instance.challengerData[tempInt].challengerstat = ChallengerStatus.challengerStatusData.challengerStat.invincible;
		    }		
		}
		
		//Achievement Streak
		for(int iStreak = 0; iStreak < achievementScr.achievementDatastreak.Length; iStreak++)
		{

			// Same "1"-only rule for streak achievements, keyed by position in
			// achievementDatastreak.
			if(UpdateDataInDevice("AchievementScript.AchievementDataStreak.achievement" + iStreak.ToString(), "", isFromDevice) == "1")
			{
				achievementScr.achievementDatastreak[iStreak].achievementEarnedStatus = AchievementScript.AchievementDataStreak.achievement.earned; 
			}
			else
			{
				achievementScr.achievementDatastreak[iStreak].achievementEarnedStatus = AchievementScript.AchievementDataStreak.achievement.notearned;
			}
		}
		
		//Achievement Score
		for(int iScore = 0; iScore < achievementScr.achievementDatascore.Length; iScore++)
		{

			// Same rule for score achievements, with keys kept separate from the streak keys by
			// their prefix.
			if(UpdateDataInDevice("AchievementScript.AchievementDataScore.achievement" + iScore.ToString(), "", isFromDevice) == "1")
			{
				achievementScr.achievementDatascore[iScore].achievementEarnedStatus = AchievementScript.AchievementDataScore.achievement.earned; 
			}
			else
			{
				achievementScr.achievementDatascore[iScore].achievementEarnedStatus = AchievementScript.AchievementDataScore.achievement.notearned;
			}
		}

		//Achievement ExactScore
		for(int iExactScore = 0; iExactScore < achievementScr.achievementDataexactscore.Length; iExactScore++)
		{
			
			// Same rule for exact-score achievements.
			if(UpdateDataInDevice("AchievementScript.AchievementDataExactScore.achievement" + iExactScore.ToString(), "", isFromDevice) == "1")
			{
				achievementScr.achievementDataexactscore[iExactScore].achievementEarnedStatus = AchievementScript.AchievementDataExactScore.achievement.earned; 
			}
			else
			{
				achievementScr.achievementDataexactscore[iExactScore].achievementEarnedStatus = AchievementScript.AchievementDataExactScore.achievement.notearned;
			}
		}

		//Tournament
		for(int iTournment = 0; iTournment < TournamentManager.instance.TournamentStatusData.Length; iTournment++)
		{
			
			// Same rule for tournaments: "1" means Achieved, and anything else means UnAchived.
			if(UpdateDataInDevice("TournamentManager.TournamentStatusData.tournamentStatus" + iTournment.ToString(), "", isFromDevice) == "1")
			{
				TournamentManager.instance.TournamentStatusData[iTournment].tournamentStatusType = TournamentManager.TournamentStatus.tournamentStatus.Achieved; 
			}
			else
			{
				TournamentManager.instance.TournamentStatusData[iTournment].tournamentStatusType = TournamentManager.TournamentStatus.tournamentStatus.UnAchived;
			}

		}
		
		}
		else //Save
		{

		//Saving Data
		UpdateDataInDevice("totalGamePlayed", gameManager.instance.totalGamePlayed.ToString() + "", isFromDevice);

		// The save order differs from the load order, which is harmless because each key is read
		// and written on its own.
		UpdateDataInDevice("TotalCoin", gameManager.instance.TotalCoin.ToString() + "", isFromDevice);

		UpdateDataInDevice("rewardCoin", gameManager.instance.rewardCoin.ToString() + "", isFromDevice);

		UpdateDataInDevice("shopPlayerPowerBarValue", gameManager.instance.shopPlayerPowerBarValue.ToString() + "", isFromDevice);

		UpdateDataInDevice("ShopPlayerSpeedBarValue", gameManager.instance.ShopPlayerSpeedBarValue.ToString() + "", isFromDevice);

		UpdateDataInDevice("ShopPlayerStaminaBarValue", gameManager.instance.ShopPlayerStaminaBarValue.ToString() + "", isFromDevice);

		UpdateDataInDevice("breakPointCount", gameManager.instance.breakPointCount.ToString() + "", isFromDevice);

		UpdateDataInDevice("BreakpointSucess", gameManager.instance.BreakpointSucess.ToString() + "", isFromDevice);

		UpdateDataInDevice("totalGameWin", gameManager.instance.totalGameWin.ToString() + "", isFromDevice);

		UpdateDataInDevice("tournamentNumPlayed", gameManager.instance.tournamentNumPlayed.ToString() + "", isFromDevice);

		UpdateDataInDevice("totalexhibitionPlayed", gameManager.instance.totalexhibitionPlayed.ToString() + "", isFromDevice);

		UpdateDataInDevice("totalChallengePlayed", gameManager.instance.totalChallengePlayed.ToString() + "", isFromDevice);

		UpdateDataInDevice("totalprofunPlayed", gameManager.instance.totalprofunPlayed.ToString() + "", isFromDevice);

		UpdateDataInDevice("evlatecHighScore", gameManager.instance.evlatecHighScore.ToString() + "", isFromDevice);

		UpdateDataInDevice("challenge1totalPlayed", gameManager.instance.challenge1totalPlayed.ToString() + "", isFromDevice);
		UpdateDataInDevice("challenge2totalPlayed", gameManager.instance.challenge2totalPlayed.ToString() + "", isFromDevice);
		UpdateDataInDevice("challenge3totalPlayed", gameManager.instance.challenge3totalPlayed.ToString() + "", isFromDevice);
		UpdateDataInDevice("challenge4totalPlayed", gameManager.instance.challenge4totalPlayed.ToString() + "", isFromDevice);
		UpdateDataInDevice("challenge5totalPlayed", gameManager.instance.challenge5totalPlayed.ToString() + "", isFromDevice);
		UpdateDataInDevice("challenge6totalPlayed", gameManager.instance.challenge6totalPlayed.ToString() + "", isFromDevice);
		UpdateDataInDevice("challenge7totalPlayed", gameManager.instance.challenge7totalPlayed.ToString() + "", isFromDevice);
		UpdateDataInDevice("challenge8totalPlayed", gameManager.instance.challenge8totalPlayed.ToString() + "", isFromDevice);

		UpdateDataInDevice("checksceneloaded3", gameManager.instance.checksceneloaded3.ToString() + "", isFromDevice);

		UpdateDataInDevice("checksceneloaded2", gameManager.instance.checksceneloaded2.ToString() + "", isFromDevice);

		UpdateDataInDevice("stadiumActiveValue", gameManager.instance.stadiumActiveValue.ToString() + "", isFromDevice);

		UpdateDataInDevice("PlayerProfilePicIndex", gameManager.instance.PlayerProfilePicIndex.ToString() + "", isFromDevice);

		// Written unparsed to match the string load above.
		UpdateDataInDevice("PlayerName", gameManager.instance.PlayerName, isFromDevice);

		UpdateDataInDevice("NoofshopCoinBuy", gameManager.instance.NoofshopCoinBuy.ToString() + "", isFromDevice);

		UpdateDataInDevice("NoofStaminaBuyPause", gameManager.instance.NoofStaminaBuyPause.ToString() + "", isFromDevice);

		UpdateDataInDevice("stadium2Value", gameManager.instance.stadium2Value.ToString() + "", isFromDevice);

		UpdateDataInDevice("stadium3Value", gameManager.instance.stadium3Value.ToString() + "", isFromDevice);

		//Challenger
		for(int tempInt = 0; tempInt < ChallengerStatus.instance.challengerData.Length; tempInt++)
		{
			
			// Writes "1" for defeated and "0" otherwise, the counterpart of the "1" check in the
			// load branch.
			if (ChallengerStatus.instance.challengerData[tempInt].challengerstat == ChallengerStatus.challengerStatusData.challengerStat.defeated)
			{
				UpdateDataInDevice("ChallengerStatus.challengerStatusData.challengerStat" + tempInt.ToString(), 1.ToString() + "", isFromDevice);
			}
			else
			{
				UpdateDataInDevice("ChallengerStatus.challengerStatusData.challengerStat" + tempInt.ToString(), 0.ToString() + "", isFromDevice);
			}		
		}
		
		//Achievement Streak
		for(int iStreak = 0; iStreak < achievementScr.achievementDatastreak.Length; iStreak++)
		{

				// Earned streak achievements store "1" and all others store "0", under the same
				// indexed keys the load branch reads.
				if(achievementScr.achievementDatastreak[iStreak].achievementEarnedStatus == AchievementScript.AchievementDataStreak.achievement.earned)
				{
					UpdateDataInDevice("AchievementScript.AchievementDataStreak.achievement"+iStreak.ToString(), 1.ToString() + "", isFromDevice);
				}
				else
				{
					UpdateDataInDevice("AchievementScript.AchievementDataStreak.achievement"+iStreak.ToString(), 0.ToString() + "", isFromDevice);
				}
	    }
		
		//Achievement Score
		for(int iScore = 0; iScore < achievementScr.achievementDatascore.Length; iScore++)
		{
			
			// Same encoding for score achievements.
			if(achievementScr.achievementDatascore[iScore].achievementEarnedStatus == AchievementScript.AchievementDataScore.achievement.earned)
			{
				UpdateDataInDevice("AchievementScript.AchievementDataScore.achievement" + iScore.ToString(), 1.ToString() + "", isFromDevice);
			}
			else
			{
				UpdateDataInDevice("AchievementScript.AchievementDataScore.achievement" + iScore.ToString(), 0.ToString() + "", isFromDevice);
			}
		}

		//Achievement ExactScore
		for(int iExactScore = 0; iExactScore < achievementScr.achievementDataexactscore.Length; iExactScore++)
		{
			
			// Same encoding for exact-score achievements.
			if(achievementScr.achievementDataexactscore[iExactScore].achievementEarnedStatus == AchievementScript.AchievementDataExactScore.achievement.earned)
			{
				UpdateDataInDevice("AchievementScript.AchievementDataExactScore.achievement" + iExactScore.ToString(), 1.ToString() + "", isFromDevice);
			}
			else
			{
				UpdateDataInDevice("AchievementScript.AchievementDataExactScore.achievement" + iExactScore.ToString(), 0.ToString() + "", isFromDevice);
			}
		}

		//Tournament
		for(int iTournment = 0; iTournment < TournamentManager.instance.TournamentStatusData.Length; iTournment++)
		{
			
			// Achieved tournaments store "1", and every other status stores "0".
			if(TournamentManager.instance.TournamentStatusData[iTournment].tournamentStatusType == TournamentManager.TournamentStatus.tournamentStatus.Achieved)
			{
				UpdateDataInDevice("TournamentManager.TournamentStatusData.tournamentStatus" + iTournment.ToString(), 1.ToString() + "", isFromDevice);
			}
			else
			{
				UpdateDataInDevice("TournamentManager.TournamentStatusData.tournamentStatus" + iTournment.ToString(), 0.ToString() + "", isFromDevice);
			}
			
		}
			
		}
	}
	
	/// <summary>
	/// Does one PlayerPrefs access per call. In load mode it ignores id and returns the stored
	/// string. In save mode it stores id under key and returns an empty string that the save
	/// callers discard.
	/// </summary>
	string UpdateDataInDevice(string key, string id, bool isFromDevice)
	{
		if(isFromDevice)
		{
		string tempKey = PlayerPrefs.GetString(key); //Key to be Update in Device 
		return tempKey;
		}
		else
		{
		PlayerPrefs.SetString(key, id);
		return "";
		}
	}
}
