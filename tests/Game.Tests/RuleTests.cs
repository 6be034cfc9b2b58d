using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rally's rules, on balls put where a rule applies: a shot out, a ball in the net, a double
/// fault, and the count of points, deuce, advantage, games and break points.
/// </summary>
public class RuleTests
{
	public static string Hud(string label)
	{
		return GameObject.Find(label).GetComponent<Text>().text;
	}

	[Fact]
	public void ShotOutGoesToTheOtherSide()
	{
		Rally.Exhibition("Match2");
		Rally.ShotOut(true);
		Assert.Equal(15, scoreManager.instance.Playerscore);
		Assert.Equal("OUT", scoreManager.instance.PointCondition);
		Rally.ShotOut(false);
		Assert.Equal(15, scoreManager.instance.AIscore);
	}

	[Fact]
	public void BallInTheNetOnThePlayersSideGoesToTheAI()
	{
		Rally.Exhibition("Match2");
		trainingBallScript ball = Rally.LiveBall();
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

	/// <summary>
	/// Runs frames with the camera held right of the centre line (as after a ball to that side)
	/// until the point is over, serving and returning as a player.
	/// </summary>
	static void PointWithTheCameraOnTheRight(float[] serveReturnShots, float[] rallyShots)
	{
		int points = scoreManager.instance.Playerscore + scoreManager.instance.AIscore;
		AIController.instance.shotVariationProbability = serveReturnShots;
		Rally.PlayUntil(() => Rally.ServeWaiting(), false, 10);
		Player.Wait(1);
		Rally.Serve();
		for (float t = 0; t < 8 && scoreManager.instance.Playerscore + scoreManager.instance.AIscore == points; t += Player.FrameTime)
		{
			Camera.main.transform.position = new Vector3(2, 3, -9);
			Engine.Frame(Player.FrameTime);
			if (Rally.Incoming() && AIController.instance.shotVariationProbability != rallyShots)
			{
				AIController.instance.shotVariationProbability = rallyShots;
				Rally.Return();
			}
		}
	}

	[Fact]
	public void OpponentsWrongShotGoesOutOnTheFarSideWhenThePlayerStandsRight()
	{
		Rally.Exhibition("Match2");
		float[] wrong = { 0, 0, 0, 1 };
		PointWithTheCameraOnTheRight(wrong, wrong);
		Assert.Equal(15, scoreManager.instance.Playerscore);
		Assert.Equal("OUT", scoreManager.instance.PointCondition);
		// Straight at the player first, then the wrong shot from the rally.
		PointWithTheCameraOnTheRight(new float[] { 0, 0, 1, 0 }, wrong);
		Assert.Equal(30, scoreManager.instance.Playerscore);
		Assert.Equal("OUT", scoreManager.instance.PointCondition);
	}

	[Fact]
	public void PointsCountThroughDeuceAndAdvantageToTheGameThenTheNextServeAndABreakPoint()
	{
		Rally.Exhibition("Match2");
		string[] counts = { "15", "30", "40" };
		foreach (string count in counts)
		{
			Rally.ShotOut(true);
			Assert.Equal(count, Hud("playerScoreAds"));
		}
		foreach (string count in counts)
		{
			Rally.ShotOut(false);
			Assert.Equal(count, Hud("aiScoreAds"));
		}
		Assert.True(Game.Shows("DeucePopUp"));
		Rally.ShotOut(true);
		Assert.Equal("Ann", GameObject.Find("AdvantagePopUp(Clone)/Name").GetComponent<Text>().text);
		Rally.ShotOut(false);
		Assert.Equal(0, scoreManager.instance.Playeradvantage);
		Rally.ShotOut(true);
		Rally.ShotOut(true);
		Assert.Equal(1, scoreManager.instance.PlayerwinCount);
		Assert.Equal("1", Hud("playerSetAds"));
		Player.Wait(2.5f);
		Assert.True(Game.Shows("SetWinnerPopUp"));
		Assert.Equal("Ann", GameObject.Find("WinnerName").GetComponent<Text>().text);
		Player.Wait(1);
		Player.Tap("TapButton");
		Rally.PlayUntil(() => GameObject.Find("aiBall(Clone)") != null, false, 5);
		// The opponent's serve lands on its spot in the service box, two to the side.
		Assert.InRange(Mathf.Abs(Rally.NextBounce(GameObject.Find("aiBall(Clone)")).x), 1.8f, 2.2f);
		for (int point = 0; point < 3; point++)
		{
			Rally.ShotOut(true);
		}
		Assert.NotNull(GameObject.Find("BreakPointAds(Clone)"));
		Assert.Equal(1, gameManager.instance.breakPointCount);
	}
}
