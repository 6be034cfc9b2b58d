using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rally's rules, on balls put where a rule applies: a shot out, a ball in the net, a double
/// fault, and the count of points, deuce, advantage, games and break points.
/// </summary>
public class RuleTests
{
	static GameObject lastBall;

	/// <summary>
	/// The next ball in play, made live wherever it waits.
	/// </summary>
	static trainingBallScript LiveBall()
	{
		Rally.PlayUntil(() => Rally.Ball() != null && Rally.Ball() != lastBall, false, 10);
		GameObject ball = Rally.Ball();
		lastBall = ball;
		Rigidbody body = ball.GetComponent<Rigidbody>();
		body.isKinematic = false;
		body.useGravity = true;
		trainingBallScript script = ball.GetComponent<trainingBallScript>();
		script.serveFind(trainingBallScript.serveOnOff.serveOff);
		script.reflectionflag = false;
		return script;
	}

	/// <summary>
	/// The opponent's shot (or the player's) lands outside the side line.
	/// </summary>
	static void ShotOut(bool byAI)
	{
		trainingBallScript ball = LiveBall();
		ball.scoreFind(byAI ? trainingBallScript.scoreEnum.scoreAI : trainingBallScript.scoreEnum.scorePlayer);
		userInput.instance.enabled = byAI;
		ball.transform.position = new Vector3(byAI ? -6 : 6, 0.3f, byAI ? 2 : 14);
		ball.GetComponent<Rigidbody>().velocity = new Vector3(0, -5, byAI ? -5 : 5);
		Player.Wait(0.5f);
	}

	static string Hud(string label)
	{
		return GameObject.Find(label).GetComponent<Text>().text;
	}

	[Fact]
	public void ShotOutGoesToTheOtherSide()
	{
		Rally.Exhibition("Match2");
		ShotOut(true);
		Assert.Equal(15, scoreManager.instance.Playerscore);
		Assert.Equal("OUT", scoreManager.instance.PointCondition);
		ShotOut(false);
		Assert.Equal(15, scoreManager.instance.AIscore);
	}

	[Fact]
	public void BallInTheNetOnThePlayersSideGoesToTheAI()
	{
		Rally.Exhibition("Match2");
		trainingBallScript ball = LiveBall();
		ball.scoreFind(trainingBallScript.scoreEnum.scorePlayer);
		userInput.instance.enabled = false;
		ball.transform.position = new Vector3(0, 0.7f, 7);
		ball.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 8);
		Player.Wait(1);
		Assert.Equal(15, scoreManager.instance.AIscore);
		Assert.Equal(0, scoreManager.instance.Playerscore);
		Assert.Equal("Middle", GameObject.Find("net_animation").GetComponent<Animation>().playingClip);
	}

	[Fact]
	public void SecondServeOutOfTheBoxIsADoubleFault()
	{
		Rally.Exhibition("Match2");
		for (int serve = 0; serve < 2; serve++)
		{
			Rally.PlayUntil(() => Rally.ServeWaiting(), false, 10);
			Player.Wait(1);
			Rally.Return();
			Player.Wait(2);
			Assert.Equal("FAULT", scoreManager.instance.PointCondition);
			Assert.Equal(serve == 0 ? 0 : 15, scoreManager.instance.AIscore);
		}
	}

	[Fact]
	public void PointsCountThroughDeuceAndAdvantageToTheGameThenTheNextServeAndABreakPoint()
	{
		Rally.Exhibition("Match2");
		string[] counts = { "15", "30", "40" };
		foreach (string count in counts)
		{
			ShotOut(true);
			Assert.Equal(count, Hud("playerScoreAds"));
		}
		foreach (string count in counts)
		{
			ShotOut(false);
			Assert.Equal(count, Hud("aiScoreAds"));
		}
		Assert.True(Game.Shows("DeucePopUp"));
		ShotOut(true);
		Assert.Equal("Ann", GameObject.Find("AdvantagePopUp(Clone)/Name").GetComponent<Text>().text);
		ShotOut(false);
		Assert.Equal(0, scoreManager.instance.Playeradvantage);
		ShotOut(true);
		ShotOut(true);
		Assert.Equal(1, scoreManager.instance.PlayerwinCount);
		Assert.Equal("1", Hud("playerSetAds"));
		Player.Wait(2.5f);
		Assert.True(Game.Shows("SetWinnerPopUp"));
		Assert.Equal("Ann", GameObject.Find("WinnerName").GetComponent<Text>().text);
		Player.Wait(1);
		Player.Tap("TapButton");
		Rally.PlayUntil(() => GameObject.Find("aiBall(Clone)") != null, false, 5);
		for (int point = 0; point < 3; point++)
		{
			ShotOut(true);
		}
		Assert.NotNull(GameObject.Find("BreakPointAds(Clone)"));
		Assert.Equal(1, gameManager.instance.breakPointCount);
	}
}
