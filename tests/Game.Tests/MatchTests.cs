/*
 * Plays exhibition matches through Rally and Game: one rally traced shot by shot, a match lost by
 * only serving, a match won by returning every ball, and the stadium choice before a match. Each
 * test starts from the home screen on an empty store, so the counts it checks start from nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests
{
	[Fact]
	public void ServeLandsInTheBoxTheAIReturnsItAndTheReturnGoesBackOverTheNet()
	{
		Rally.Exhibition();
		Rally.PlayUntil(() => Rally.ServeWaiting(), false, 5);
		Player.Wait(1);
		Rally.Serve();
		trainingBallScript ball = Rally.Ball().GetComponent<trainingBallScript>();
		// Each shot lands where it is aimed: the serve at the swipe's point, the return where the
		// camera goes to meet it.
		Assert.InRange(Rally.NextBounce(ball.gameObject).x - userInput.instance.xposition.x, -0.2f, 0.2f);
		Rally.PlayUntil(() => ball.senderPlayer == trainingBallScript.scoreEnum.scoreAI, false, 5);
		// The z range of 15 to 25 puts the ball on the AI's side at the moment the AI becomes the
		// sender, and each bounce is checked to within 0.2 of its aim on x.
		Assert.InRange(ball.transform.position.z, 15, 25);
		Assert.Equal(1, ballGenerator.serveCount);
		Assert.InRange(Rally.NextBounce(ball.gameObject).x - AIController.instance.cameraMoveZpos.x, -0.2f, 0.2f);
		Rally.PlayUntil(() => Rally.Incoming(), false, 5);
		Rally.Return();
		Rally.PlayUntil(() => ball.senderPlayer == trainingBallScript.scoreEnum.scorePlayer && ball.transform.position.z > 8.5f, false, 5);
		// The rally is still open: no point has gone to either side, so the sum of both scores is
		// still 0.
		Assert.Equal(0, scoreManager.instance.Playerscore + scoreManager.instance.AIscore);
	}

	[Fact]
	public void PlayerWhoOnlyServesLosesAndGoesHomeWithNothingLeftOnCourt()
	{
		Rally.Exhibition();
		Assert.Single(Engine.SceneObjects, o => o.name == "AI(Clone)");
		// The count of games played has already risen when the match starts, before any point is
		// played.
		Assert.Equal(1, gameManager.instance.totalGamePlayed);
		// With returns off, PlayUntil still serves each waiting ball but never hits back, so every
		// point is lost; the 600-second default leaves room for the whole match.
		Rally.PlayUntil(() => Game.Shows("ExhibitionLostScreen"), false);
		Assert.Equal(0, gameManager.instance.totalGameWin);
		Player.Wait(1);
		Player.Tap("HomeButton");
		Player.Wait(1.5f);
		Assert.True(Game.Shows("HomeScreenButton"));
		Rally.AssertCourtEmpty();
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PlayerWhoReturnsEveryBallWinsAndTheWinIsSaved()
	{
		Rally.Exhibition();
		Rally.PlayUntil(() => Game.Shows("ExhibitionWinScreen"), true);
		Assert.Equal(1, gameManager.instance.totalGameWin);
		Assert.Equal("1", PlayerPrefs.GetString("totalGameWin"));
		// The win is kept in two places, the PlayerPrefs string and the PlayerGames label, and
		// both read "1" after the first win.
		Assert.Equal("1", GameObject.Find("PlayerGames").GetComponent<Text>().text);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void StadiumNotBoughtShowsTheLockedPopUpAndABoughtOneIsPlayedIn()
	{
		Game.Home();
		Player.Tap("Exhibition");
		Player.Wait(0.5f);
		Player.Tap("Stadium2");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("LockedScreen"));
		Player.Tap("OkButton");
		Player.Wait(0.5f);
		Assert.False(Game.Shows("LockedScreen"));
		// The locked pop-up leaves the selection on stadium 1.
		Assert.Equal(1, DiffScreenGUIItemsManager.instance.selectedStadium);
		// Sets the bought flag directly instead of buying; tapping Stadium2 then plays with
		// currentStadium 2 in the stadium3 object, with stadium1 switched off.
		gameManager.instance.stadium3Value = 1;
		Player.Tap("Stadium2");
		Player.Tap("PlayButton");
		Player.Wait(0.5f);
		Assert.Equal(2, gameManager.instance.currentStadium);
		Assert.True(GameObject.Find("stadium3").activeInHierarchy);
		Assert.False(gameManager.instance.stadium1.activeSelf);
	}
}
