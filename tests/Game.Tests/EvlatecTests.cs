/*
 * Plays Evlatec rounds frame by frame and checks the HUD, scoring, level-ups, the end screen, the
 * high score, achievements and the pause screen. Play enters a round from home, and Frames steps
 * the engine until a condition holds. Strike swipes at an incoming ball, and Smash moves a board
 * into the struck ball's path. Several tests set smashTargetScript fields directly to reach a
 * state quickly, such as a score at a level threshold or a clock at one second, instead of playing
 * to it.
 */
using System.Collections.Generic;
using System.Linq;
using PhonePlatform;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The Evlatec mode: balls from the machine are smashed into the target boards until the time
/// runs out; the end screen, the high score, the achievements and the pause screen.
/// </summary>
public class EvlatecTests
{
	/// <summary>
	/// Read afresh on each use, so after a rematch it gives the new round's script, which the pause
	/// test checks with NotSame.
	/// </summary>
	static smashTargetScript Targets => smashTargetScript.instance;

	static void Play()
	{
		Game.Home();
		Assert.True(Player.Tap("Evlatec"));
		Player.Wait(0.5f);
		Assert.True(Player.Tap("TapToContinue"));
		Player.Wait(0.5f);
	}

	/// <summary>
	/// Steps the engine one Player.FrameTime at a time until done holds or maxSeconds of game time
	/// pass. That is at most about maxSeconds / FrameTime frames; the test then fails if done is
	/// still false.
	/// </summary>
	static void Frames(System.Func<bool> done, float maxSeconds)
	{
		for (float t = 0; t < maxSeconds && !done(); t += Player.FrameTime)
		{
			Engine.Frame(Player.FrameTime);
		}
		Assert.True(done());
	}

	/// <summary>
	/// Swipes forward at the next ball that comes from the machine and waits until it is struck.
	/// </summary>
	static GameObject Strike()
	{
		GameObject ball = null;
		// The lambda stores each ball it sees, so when the wait ends, ball is one between z 2 and
		// 10 moving toward lower z. The swipe runs up the screen at x 640, and the second wait
		// needs a positive z velocity, which marks the hit.
		Frames(() => (ball = userInput.instance.gameplayBall) != null && ball.transform.position.z < 10 && ball.transform.position.z > 2 && ball.GetComponent<Rigidbody>().velocity.z < 0, 3);
		Player.Swipe(640, 150, 640, 300);
		Frames(() => ball.GetComponent<Rigidbody>().velocity.z > 0, 1);
		return ball;
	}

	/// <summary>
	/// Stands the board in the struck ball's way and waits for the ball to reach it.
	/// </summary>
	static void Smash(GameObject board, GameObject ball)
	{
		// x follows the ball, and z 11 lies inside the 9 to 12 band the boards start in. Scale
		// goes back to one, undoing any shrink from a level.
		board.transform.position = new Vector3(ball.transform.position.x, 1, 11);
		board.transform.localScale = Vector3.one;
		// The hit counter taken before the flight is the baseline, so the wait ends as soon as it
		// rises.
		int hits = Targets.targetHitNo;
		Frames(() => Targets.targetHitNo > hits, 1);
	}

	static GameObject Item(string screen, string name)
	{
		return GameObject.Find(screen + "(Clone)").transform.Find(name).gameObject;
	}

	static string Label(string screen, string name)
	{
		return Item(screen, name).GetComponent<Text>().text;
	}

	static int Count(string name)
	{
		return Engine.SceneObjects.Count(o => o != null && o.name == name);
	}

	/// <summary>
	/// Cuts the round to its last second and waits for the end screen.
	/// </summary>
	static void EndRound()
	{
		// With one second left, the end screen should appear within the three-second limit; the
		// short wait after gives it time to fill its labels.
		Targets.gameTime = 1;
		Frames(() => Game.Shows("EvlatecOverScreen"), 3);
		Player.Wait(0.2f);
	}

	[Fact]
	public void EvlatecFromHomeStartsOneMachineAndTapToContinueOpensTheHud()
	{
		Game.Home();
		Player.Tap("Evlatec");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("LoadingEvlatecScreen"));
		// Loading must spawn exactly one ball machine and place every board at a z from 9 to 12
		// before the round begins.
		Assert.Equal(1, Count("BallMachine(Clone)"));
		Assert.Equal(gameManager.mode.evlatecMode, gameManager.instance.gameMode);
		Assert.All(Targets.smashTarget, board => Assert.InRange(board.transform.position.z, 9, 12));
		Player.Tap("TapToContinue");
		Player.Wait(2);
		Assert.True(Game.Shows("EvlatecScreen"));
		Assert.Equal(MainScene.sound.evlatecSound, Camera.main.GetComponent<AudioSource>().clip);
		Assert.True(GameObject.FindWithTag("Ball").GetComponent<Rigidbody>().velocity.z < 0);
		Assert.Equal("0", Label("EvlatecScreen", "Score"));
		// The clock shows 60 on loading, and the waits here have let a little of it run, so 56 to
		// 58 seconds remain; the Time label shows the same value.
		Assert.Equal(Targets.gameTime.ToString(), Label("EvlatecScreen", "Time"));
		Assert.InRange(Targets.gameTime, 56, 58);
	}

	[Fact]
	public void SmashedBoardsScoreTheirPointsAndEachAddsASecond()
	{
		Play();
		int[] points = { 100, 300, 500 };
		int score = 0;
		for (int type = 0; type < 3; type++)
		{
			GameObject ball = Strike();
			// Indexes 3 * type + 1 give 1, 4 and 7, one board per type, worth 100, 300 and 500.
			// The running score is 100, 400, then 900, and each hit leaves a Point object carrying
			// the board's value.
			Smash(pofun.instance.evlatecBoard[3 * type + 1], ball);
			score += points[type];
			Assert.Equal(score, Targets.smashScore);
			Assert.Contains(Engine.SceneObjects, o => o != null && o.GetComponent<Point>() != null && o.GetComponent<Point>().Point1 == points[type]);
		}
		Assert.Equal(3, Targets.streakCount);
		// Three smashes add a second each, so the time left plus totalTime comes to 63, that is 60
		// plus 3.
		Assert.Equal(60 + 3, (int)Targets.gameTime + Targets.totalTime);
		// The HUD score label is read only after a further 1.1 seconds, so it has caught up with
		// smashScore.
		Player.Wait(1.1f);
		Assert.Equal(score.ToString(), Label("EvlatecScreen", "Score"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ScoreAtTheThresholdRaisesTheLevelShrinkingTheBoardsAndTheThirdHitSetsOneMoving()
	{
		Play();
		// With the score already at the first threshold and two hits counted, this smash is the
		// third hit. The level rises to 2, and every board shrinks by
		// Level[1].scaleReductionFactor from its initial x scale. Board 0 then starts moving while
		// board 1 stays put.
		Targets.smashScore = Targets.LevelUpValue[0];
		Targets.targetHitNo = 2;
		Smash(Targets.smashTarget[1], Strike());
		Player.Wait(1.5f);
		Assert.Equal(2, Targets.levelNumber);
		foreach (GameObject board in Targets.smashTarget)
		{
			float size = board.GetComponent<evlatecBoardScript>().xScaleInitial - Targets.Level[1].scaleReductionFactor;
			Assert.InRange(board.transform.localScale.x, size, size + 0.05f);
		}
		Vector3 first = Targets.smashTarget[0].transform.position;
		Vector3 second = Targets.smashTarget[1].transform.position;
		Player.Wait(0.5f);
		Assert.NotEqual(first.x, Targets.smashTarget[0].transform.position.x);
		Assert.Equal(second, Targets.smashTarget[1].transform.position);
	}

	[Fact]
	public void WhenTimeRunsOutTheHighScoreIsSavedAndSentAndTheEndScreenShowsTheRound()
	{
		Play();
		Smash(Targets.smashTarget[1], Strike());
		int score = Targets.smashScore;
		// The next ball is let by, which ends the streak of one.
		Frames(() => Targets.streakCount == 0, 3);
		EndRound();
		// The end sound plays out on the round's sound object, which goes once it is over.
		AudioSource endSound = GameObject.Find("TimerSound(Clone)").GetComponent<AudioSource>();
		Assert.Equal(Targets.timerendSound, endSound.clip);
		Assert.True(endSound.isPlaying);
		// The round's score becomes the high score: kept in gameManager, saved as a string in
		// PlayerPrefs, sent as Send_Score and marked by the NewBestRibbon.
		Assert.Equal(score, gameManager.instance.evlatecHighScore);
		Assert.Equal(score.ToString(), PlayerPrefs.GetString("evlatecHighScore"));
		Assert.Contains("Send_Score " + score, Phone.Requests);
		Assert.Equal(score.ToString(), Label("EvlatecOverScreen", "Score"));
		Assert.Equal(Targets.totalTime.ToString(), Label("EvlatecOverScreen", "Time"));
		Assert.Equal(score.ToString(), Label("EvlatecOverScreen", "HighScore"));
		Assert.Equal("1", Label("EvlatecOverScreen", "Streak"));
		Assert.True(Item("EvlatecOverScreen", "NewBestRibbon").activeSelf);
		// Ending the round removes the ball machine and every ball.
		Assert.Equal(0, Count("BallMachine(Clone)"));
		Assert.Null(GameObject.FindWithTag("Ball"));
		Player.Tap("EvlatecHomeButton");
		Player.Wait(1);
		Assert.True(Game.Shows("HomeScreenButton"));
		Assert.Equal(0, Count("TimerSound(Clone)"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AchievementsAreSentOnceWithTheirPopUpAndBeatHighScorePlaysAgainKeepingTheBest()
	{
		Play();
		// Score and streak are set directly, so the round ends on them without any play.
		Targets.smashScore = 5000;
		Targets.streakCount = 5;
		EndRound();
		// Streak 5 is id 1; 5000 reaches the scores 2000 and 5000 (ids 5, 6) and the exact score 5000 (id 10).
		List<string> sent = Phone.Requests.Where(r => r.StartsWith("Send_Achievement")).ToList();
		Assert.Equal(new[] { "Send_Achievement 1", "Send_Achievement 5", "Send_Achievement 6", "Send_Achievement 10" }, sent);
		Assert.Equal("1", PlayerPrefs.GetString("AchievementScript.AchievementDataScore.achievement1"));
		Assert.True(Game.Shows("AchievementScreen"));
		Player.Wait(2.5f);
		Assert.False(Game.Shows("AchievementScreen"));
		Player.Tap("EvlatecBeatHSButton");
		Player.Wait(0.5f);
		Player.Tap("TapToContinue");
		Player.Wait(0.5f);
		// Beat-high-score starts a new round from a score of 0.
		Assert.Equal(0, Targets.smashScore);
		Targets.smashScore = 4000;
		Targets.streakCount = 5;
		EndRound();
		// The second round meets the same streak and score thresholds, yet the count stays at 4
		// and no pop-up shows, because each achievement is sent once. Since 4000 is below 5000,
		// the saved best and the label stay at 5000 and the ribbon is hidden.
		Assert.Equal(4, Phone.Requests.Count(r => r.StartsWith("Send_Achievement")));
		Assert.False(Game.Shows("AchievementScreen"));
		Assert.Equal("5000", PlayerPrefs.GetString("evlatecHighScore"));
		Assert.Equal("5000", Label("EvlatecOverScreen", "HighScore"));
		Assert.False(Item("EvlatecOverScreen", "NewBestRibbon").activeSelf);
	}

	[Fact]
	public void PauseFreezesTheRoundAndItsItemsResumeRematchAndGiveUp()
	{
		Play();
		// Waits for a ball from the machine to come nearer than z 15, so one is in flight when the
		// pause is tapped.
		Frames(() => GameObject.FindWithTag("Ball") != null && GameObject.FindWithTag("Ball").transform.position.z < 15, 3);
		Player.Tap("PauseButton");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("PauseScreen"));
		GameObject ball = GameObject.FindWithTag("Ball");
		Vector3 at = ball.transform.position;
		float time = Targets.gameTime;
		// Three paused seconds leave both the ball and the clock exactly as they were.
		Player.Wait(3);
		Assert.Equal(at, ball.transform.position);
		Assert.Equal(time, Targets.gameTime);

		Player.Tap("resumeButtonEvlatec");
		// The ball in flight can be struck again at once.
		Player.Wait(0.1f);
		Assert.True(userInput.instance.enabled);
		Player.Wait(1.9f);
		Assert.True(Game.Shows("EvlatecScreen"));
		// After two more seconds of play, the ball has moved and the clock has run down.
		Assert.NotEqual(at, ball.transform.position);
		Assert.True(Targets.gameTime < time);

		smashTargetScript round = Targets;
		Player.Tap("PauseButton");
		Player.Wait(0.5f);
		Player.Tap("RematchButtonEvlatec");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("LoadingEvlatecScreen"));
		Assert.Equal(1, Count("BallMachine(Clone)"));
		// Rematch builds a new round script with a full 60 seconds and again exactly one machine.
		Assert.NotSame(round, Targets);
		Assert.Equal(60, Targets.gameTime);
		Player.Tap("TapToContinue");
		Player.Wait(0.5f);

		Player.Tap("PauseButton");
		Player.Wait(0.5f);
		Player.Tap("giveUpButtonEvlatec");
		Player.Wait(1);
		Assert.True(Game.Shows("HomeScreenButton"));
		Assert.Equal(0, Count("BallMachine(Clone)"));
		Assert.Null(GameObject.FindWithTag("Ball"));
		// Giving up also moves every Evlatec board back to z 40, out of the 9 to 12 band used in
		// play.
		Assert.All(pofun.instance.evlatecBoard, board => Assert.Equal(40, board.transform.position.z));
		Assert.Empty(Engine.Errors);
	}
}
