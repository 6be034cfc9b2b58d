using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays a match as a player would: taps through the exhibition set-up, serves and returns by
/// swipes on the screen.
/// </summary>
static class Rally
{
	public static void Exhibition(string match = "Match1", string difficulty = "Difficulty1")
	{
		Game.Home();
		Player.Tap("Exhibition");
		Player.Wait(0.5f);
		Player.Tap(match);
		Player.Tap(difficulty);
		Player.Tap("PlayButton");
		Player.Wait(0.5f);
		Player.Tap("TapToContinue");
		Player.Wait(3);
	}

	public static GameObject Ball()
	{
		return GameObject.FindWithTag("Ball");
	}

	/// <summary>
	/// True while a ball waits at the player's serve spot.
	/// </summary>
	public static bool ServeWaiting()
	{
		GameObject ball = Ball();
		return ball != null && userInput.instance.enabled && userInput.instance.serveSuccessflag && ball.GetComponent<Rigidbody>().isKinematic;
	}

	/// <summary>
	/// A forward swipe, slanted towards the service box across the centre line.
	/// </summary>
	public static void Serve()
	{
		Player.Swipe(640, 150, Ball().transform.position.x < 0 ? 690 : 590, 300);
	}

	public static void Return()
	{
		Player.Swipe(640, 150, 640, 300);
	}

	/// <summary>
	/// True while the opponent's shot comes towards the player, before the hit window.
	/// </summary>
	public static bool Incoming()
	{
		GameObject ball = Ball();
		return ball != null && userInput.instance.enabled && !userInput.instance.serveSuccessflag
			&& ball.GetComponent<Rigidbody>().velocity.z < 0 && ball.transform.position.z < 9;
	}

	/// <summary>
	/// Runs frames until done, serving when a serve waits, returning every ball when asked to and
	/// tapping on through the game-won pop-up.
	/// </summary>
	public static void PlayUntil(Func<bool> done, bool returns, float maxSeconds = 600)
	{
		GameObject returned = null;
		float waited = 0;
		for (float t = 0; t < maxSeconds && !done(); t += Player.FrameTime)
		{
			Engine.Frame(Player.FrameTime);
			if (Player.FindItem("TapButton") != null)
			{
				Player.Wait(1);
				Player.Tap("TapButton");
			}
			waited = ServeWaiting() ? waited + Player.FrameTime : 0;
			if (waited > 1)
			{
				Serve();
			}
			else if (returns && Incoming() && returned != Ball())
			{
				returned = Ball();
				Return();
			}
			else if (returned != null && Ball() == returned && Ball().GetComponent<Rigidbody>().velocity.z > 0)
			{
				returned = null;
			}
		}
		Assert.True(done());
	}

	/// <summary>
	/// Runs frames until the ball bounces; where it bounced.
	/// </summary>
	public static Vector3 NextBounce(GameObject ball)
	{
		float fall = ball.GetComponent<Rigidbody>().velocity.y;
		for (float t = 0; t < 5; t += Player.FrameTime)
		{
			Engine.Frame(Player.FrameTime);
			float now = ball.GetComponent<Rigidbody>().velocity.y;
			if (fall < 0 && now > 0)
			{
				return ball.transform.position;
			}
			fall = now;
		}
		throw new Xunit.Sdk.XunitException("The ball did not bounce.");
	}

	static GameObject lastBall;

	/// <summary>
	/// The next ball in play, made live wherever it waits.
	/// </summary>
	public static trainingBallScript LiveBall()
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
	public static void ShotOut(bool byAI)
	{
		trainingBallScript ball = LiveBall();
		ball.scoreFind(byAI ? trainingBallScript.scoreEnum.scoreAI : trainingBallScript.scoreEnum.scorePlayer);
		userInput.instance.enabled = byAI;
		ball.transform.position = new Vector3(byAI ? -6 : 6, 0.3f, byAI ? 2 : 14);
		ball.GetComponent<Rigidbody>().velocity = new Vector3(0, -5, byAI ? -5 : 5);
		Player.Wait(0.5f);
	}

	/// <summary>
	/// After a match: no ball, shadow or opponent is left on the court.
	/// </summary>
	public static void AssertCourtEmpty()
	{
		Assert.Null(GameObject.FindWithTag("Ball"));
		Assert.Null(GameObject.FindWithTag("Shadow"));
		Assert.DoesNotContain(Engine.SceneObjects, o => o.name == "AI(Clone)");
	}
}
