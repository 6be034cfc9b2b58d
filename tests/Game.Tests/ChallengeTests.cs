/*
 * Plays challenge mode through its screens and checks the results. The challenge list is checked
 * against ChallengerStatus data and AIManager presets. Matches are won or lost four points in a
 * row, and the tests check the result screens, the saved defeated status, coins, achievement
 * requests and the challenge pause screen's items. Each test starts from Game.Home; Challenge
 * enters a match and WinGame finishes it. The Player.Wait calls give screen changes time to run
 * before the next tap or assertion.
 */
using System.IO;
using PhonePlatform;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChallengeTests
{
	/// <summary>
	/// From home, picks the challenger of that number and taps on into its match.
	/// </summary>
	static void Challenge(int challenger)
	{
		Player.Tap("Challenge");
		Player.Wait(0.5f);
		// The tap's result is asserted, so a missing Challenger button fails here rather than at a
		// later screen check; the closing three-second wait gives the match time to load before
		// the caller plays points.
		Assert.True(Player.Tap("Challenger" + challenger));
		Player.Wait(0.5f);
		Player.Tap("TapToContinue");
		Player.Wait(3);
	}

	/// <summary>
	/// Four points in a row: the one game of a challenge.
	/// </summary>
	static void WinGame(bool player)
	{
		for (int i = 0; i < 4; i++)
		{
			Rally.ShotOut(player);
		}
	}

	static bool Defeated(int challenger)
	{
		// Marker names are 1-based, so challengerData[i] pairs with Defeated(i + 1) and the label
		// Name(i + 1) below.
		return GameObject.Find("Defeated" + challenger) != null;
	}

	[Fact]
	public void ChallengeScreenListsTheChallengersAndBackGoesHome()
	{
		Game.Home();
		Player.Tap("Challenge");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("ChallengeScreen"));
		ChallengerStatus.challengerStatusData[] challengers = ChallengerStatus.instance.challengerData;
		// Eight challengers are shown on labels Name1 to Name8; each is unbeaten at the start and
		// named after one of AIManager's AI presets.
		Assert.Equal(8, challengers.Length);
		for (int i = 0; i < challengers.Length; i++)
		{
			Assert.Equal(challengers[i].AIName, GameObject.Find("Name" + (i + 1)).GetComponent<Text>().text);
			Assert.Contains(AIManager.instance.AI, preset => preset.AIname == challengers[i].AIName);
			Assert.False(Defeated(i + 1));
		}
		// Both ways out are checked: the device back key first, then the screen's own BackButton
		// after the list is reopened.
		Player.Back();
		Player.Wait(0.5f);
		Assert.True(Game.Shows("HomeScreenButton"));
		Player.Tap("Challenge");
		Player.Wait(0.5f);
		Player.Tap("BackButton");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("HomeScreenButton"));
		Assert.False(Game.Shows("ChallengeScreen"));
	}

	[Fact]
	public void WinMarksTheChallengerDefeatedSendsItsAchievementPaysAndGoesHome()
	{
		Game.Home();
		Challenge(2);
		Assert.Equal(gameManager.mode.challengeMode, gameManager.instance.gameMode);
		Assert.Equal("Blaze", GameObject.Find("AINameAds").GetComponent<Text>().text);
		WinGame(true);
		Assert.True(Game.Shows("ChallengeWinScreen"));
		Assert.True(Game.Shows("AchievementPopUp"));
		Assert.Contains("Send_Achievement 12", Phone.Requests);
		// Challenger 2 is challengerData[1], so its defeated status is read at index 1 and saved
		// under the key ending in 1 with the value "1".
		Assert.Equal(ChallengerStatus.challengerStatusData.challengerStat.defeated, ChallengerStatus.instance.challengerData[1].challengerstat);
		Assert.Equal("1", PlayerPrefs.GetString("ChallengerStatus.challengerStatusData.challengerStat1"));
		// The loss test ends at 20000 coins, so the win pays 1000 on top of that; the achievement
		// pop-up is gone three seconds later.
		Assert.Equal(21000, gameManager.instance.TotalCoin);
		Player.Wait(3);
		Assert.False(Game.Shows("AchievementPopUp"));
		Player.Tap("HomeButton");
		Player.Wait(1.5f);
		Assert.True(Game.Shows("HomeScreenButton"));
		// Going home must remove the AI opponent cloned for the match.
		Assert.DoesNotContain(Engine.SceneObjects, o => o.name == "AI(Clone)");
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LossShowsTheLostScreenLeavesTheChallengerAndGoesHome()
	{
		Game.Home();
		Challenge(1);
		WinGame(false);
		Assert.True(Game.Shows("ChallengeLostScreen"));
		Assert.Equal(ChallengerStatus.challengerStatusData.challengerStat.invincible, ChallengerStatus.instance.challengerData[0].challengerstat);
		Assert.DoesNotContain(Phone.Requests, r => r.StartsWith("Send_Achievement"));
		Assert.Equal(20000, gameManager.instance.TotalCoin);
		Player.Wait(1);
		Player.Back();
		Player.Wait(1.5f);
		Assert.True(Game.Shows("HomeScreenButton"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void DefeatedChallengerShowsAsDefeatedOnTheNextVisitAndAfterARestart()
	{
		// GetTempFileName creates an empty file, and deleting it leaves a fresh path. This run
		// therefore starts with no saved prefs, and the restart below reads only what this test
		// saved.
		string prefs = Path.GetTempFileName();
		File.Delete(prefs);
		Game.Home(prefs);
		Challenge(3);
		WinGame(true);
		Player.Wait(1);
		Player.Tap("HomeButton");
		Player.Wait(1.5f);
		Player.Tap("Challenge");
		Player.Wait(0.5f);
		Assert.True(Defeated(3));
		Assert.False(Defeated(1));
		// Save writes the defeated status to the prefs file before Player.Start relaunches on the
		// same path, so the second check shows the status survived the restart.
		PlayerPrefs.Save();

		Player.Start(prefs);
		Player.Wait(4);
		Player.Tap("Challenge");
		Player.Wait(0.5f);
		Assert.True(Defeated(3));
		Assert.False(Defeated(1));
		File.Delete(prefs);
	}

	[Fact]
	public void PauseOpensTheChallengePauseWhoseStaminaAndResumeWork()
	{
		Game.Home();
		Challenge(1);
		// Play until a serve is awaited, serve, and let the ball fly for 0.3 seconds so it is in
		// the air when the pause is tapped.
		Rally.PlayUntil(() => Rally.ServeWaiting(), false, 5);
		Player.Wait(1);
		Rally.Serve();
		Player.Wait(0.3f);
		GameObject ball = Rally.Ball();
		Player.Tap("PauseButtonGameAds");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("PauseScreenChallenge"));
		Assert.False(AIController.instance.enabled);
		Vector3 where = ball.transform.position;
		// Stamina 40 plus the fifty-stamina item gives 90, and the item costs 2000 of the 20000
		// coins, leaving 18000.
		playerControlScript.instance.Playerstamina = 40;
		Player.Tap("fiftystaminaButtonChallenge");
		Assert.Equal(90, playerControlScript.instance.Playerstamina);
		Assert.Equal(18000, gameManager.instance.TotalCoin);
		Assert.Equal("Stamina 50% Increased", GameObject.Find("StraminaPopupScreen(Clone)/Title").GetComponent<Text>().text);
		Player.Tap("OkButton");
		Player.Wait(0.5f);
		Player.Tap("resumeButtonChallenge");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("GameAreaScreenChallenge"));
		Assert.True(AIController.instance.enabled);
		// where was taken while paused, so a larger z after resuming shows the ball moved on from
		// where it froze.
		Assert.True(ball.transform.position.z > where.z);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RematchStartsTheChallengeAgainFromLoveAndGiveUpGoesHome()
	{
		Game.Home();
		Challenge(1);
		// Runs the shared rematch check with the challenge pause screen's name and its rematch
		// button.
		PauseTests.RematchFromLove("PauseScreenChallenge", "rematchButtonChallenge");
		Assert.True(Game.Shows("GameAreaScreenChallenge"));

		// Back here is expected to open the challenge pause screen, whose give-up button ends the
		// match; at home, the ball and the AI clone must both be gone.
		Player.Back();
		Player.Wait(0.5f);
		Player.Tap("giveupButtonChallenge");
		Player.Wait(1);
		Assert.True(Game.Shows("HomeScreenButton"));
		Assert.Null(GameObject.FindWithTag("Ball"));
		Assert.DoesNotContain(Engine.SceneObjects, o => o.name == "AI(Clone)");
		Assert.Empty(Engine.Errors);
	}
}
