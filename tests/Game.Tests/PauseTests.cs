/*
 * Pauses a rally and checks what the pause screen offers: resuming from the frozen state, a
 * rematch back to love, giving up, and stamina bought with coins. ServeAndPause is the shared
 * start: it serves and taps pause 0.3 seconds later, so a ball is in the air when the pause screen
 * appears. The last test counts points to the tip pop-up and times how long it stays.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseTests
{
	static GameObject ServeAndPause()
	{
		Rally.Exhibition();
		Rally.PlayUntil(() => Rally.ServeWaiting(), false, 5);
		Player.Wait(1);
		Rally.Serve();
		Player.Wait(0.3f);
		GameObject ball = Rally.Ball();
		Player.Tap("PauseButtonGameAds");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("PauseScreenGamePlay"));
		return ball;
	}

	[Fact]
	public void PauseFreezesTheRallyAndResumeGoesOnFromThere()
	{
		GameObject ball = ServeAndPause();
		Rigidbody body = ball.GetComponent<Rigidbody>();
		Vector3 where = ball.transform.position;
		Player.Wait(1);
		// A whole second after pausing, the body is kinematic and hasn't moved, and the AI
		// controller is disabled.
		Assert.True(body.isKinematic);
		Assert.Equal(where, ball.transform.position);
		Assert.False(AIController.instance.enabled);
		Player.Tap("resumeButtonGame");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("GameAreaScreen"));
		Assert.False(body.isKinematic);
		// Resuming carries on from the frozen point: the served ball keeps going away from the
		// player, to a greater z.
		Assert.True(ball.transform.position.z > where.z);
	}

	[Fact]
	public void RematchStartsAgainFromLoveThroughTheLoadingScreen()
	{
		Rally.Exhibition();
		RematchFromLove("PauseScreenGamePlay", "rematchButtonGame");
	}

	/// <summary>
	/// Loses a point, pauses, and rematches: the loading screen, then a new serve at love.
	/// </summary>
	internal static void RematchFromLove(string pauseScreen, string rematchButton)
	{
		// The player's own shot goes out and gives the AI 15, so the rematch has a score to bring
		// back to 0.
		Rally.ShotOut(false);
		Assert.Equal(15, scoreManager.instance.AIscore);
		// The device back key opens the pause screen the caller names, so the same steps work for
		// any pause screen with its own rematch button.
		Player.Back();
		Player.Wait(0.5f);
		Assert.True(Game.Shows(pauseScreen));
		Player.Tap(rematchButton);
		Player.Wait(0.5f);
		Assert.True(Game.Shows("LoadingEvlatecScreen"));
		Assert.Equal(0, scoreManager.instance.AIscore);
		Player.Tap("TapToContinue");
		Rally.PlayUntil(() => Rally.ServeWaiting(), false, 5);
		Assert.Single(Engine.SceneObjects, o => o.name == "AI(Clone)");
		Assert.Equal("0", RuleTests.Hud("aiScoreAds"));
	}

	[Fact]
	public void GiveUpGoesHomeWithNothingLeftOnCourt()
	{
		ServeAndPause();
		Player.Tap("giveupButtonGame");
		Player.Wait(1);
		Assert.True(Game.Shows("HomeScreenButton"));
		Rally.AssertCourtEmpty();
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void StaminaTopUpsCostCoinsStopAtAHundredAndNeedTheCoins()
	{
		ServeAndPause();
		playerControlScript.instance.Playerstamina = 40;
		Player.Tap("fiftystaminaButton");
		Assert.Equal(90, playerControlScript.instance.Playerstamina);
		// Fifty from 40 gives 90 for 2000 coins (20000 to 18000); twenty-five from 90 stops at 100
		// yet still costs 1250 (18000 to 16750), and both count as pause buys.
		Assert.Equal(18000, gameManager.instance.TotalCoin);
		Assert.Equal("Stamina 50% Increased", GameObject.Find("StraminaPopupScreen(Clone)/Title").GetComponent<Text>().text);
		Player.Tap("OkButton");
		Player.Wait(0.5f);
		Player.Tap("twentyfivestaminaButton");
		Player.Tap("OkButton");
		Assert.Equal(100, playerControlScript.instance.Playerstamina);
		Assert.Equal(16750, gameManager.instance.TotalCoin);
		Assert.Equal(2, gameManager.instance.NoofStaminaBuyPause);
		Assert.Equal("16750", PlayerPrefs.GetString("TotalCoin"));

		// With 400 coins the ten-stamina buy can't be paid: the coin pop-up opens and nothing is
		// taken.
		gameManager.instance.TotalCoin = 400;
		Player.Wait(0.5f);
		Player.Tap("tenstaminaButton");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("NotEnoughCoin"));
		Assert.Equal(400, gameManager.instance.TotalCoin);
		Player.Tap("BackButtonBuyCoin");
		Player.Wait(0.5f);
		Assert.False(Game.Shows("NotEnoughCoin"));
		Player.Tap("resumeButtonGame");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("GameAreaScreen"));
	}

	[Fact]
	public void EveryThirdTipShowsItsPopUpWhichClosesItself()
	{
		Rally.Exhibition("Match2");
		Rally.ShotOut(true);
		Rally.ShotOut(true);
		// No tip after two points to the player; after the third the pop-up shows a text drawn
		// from the point-set-win messages and is gone again three seconds later.
		Assert.False(Game.Shows("IndtructionPrefab"));
		Rally.ShotOut(true);
		Player.Wait(0.5f);
		Assert.True(Game.Shows("IndtructionPrefab"));
		Assert.Contains(GameObject.Find("Tip").GetComponent<Text>().text, InstructionMessage.instance.pointSetWinMsg);
		Player.Wait(3);
		Assert.False(Game.Shows("IndtructionPrefab"));
	}
}
