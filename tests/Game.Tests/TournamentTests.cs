/*
 * Plays tournaments from the home screen with helpers that both classes share. Enter pays for and
 * opens a tournament, Play taps through to a match, Finish ends a one-game match with four out
 * shots, Bracket returns the live bracket handler and Trees counts bracket objects. The first
 * class follows the player through entry, wins, a loss, the final and the pause. The second checks
 * the draw, the other matches of a round, a new entry after a loss and the prize for a tournament
 * already won. Coins start at 20000, so entries and prizes show as plain differences.
 */
using System.Linq;
using PhonePlatform;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tournaments from the home screen: entry, the bracket's matches, the end screens and the pause.
/// </summary>
public class TournamentTests
{
	internal static void Enter(string tournament = "tournamentType1")
	{
		Game.Home();
		Player.Tap("Tournament");
		Player.Wait(0.5f);
		Player.Tap(tournament);
		Player.Wait(1);
	}

	internal static TournamentHandler Bracket()
	{
		// Null once the tournament has ended, as the lost-match test expects.
		return MainScene.tournaments._TournamentHandlerScr;
	}

	/// <summary>
	/// Plays the player's next bracket match up to the first serve.
	/// </summary>
	internal static void Play()
	{
		Player.Tap("PlayButtonTournament");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("LoadingEvlatecScreen"));
		Player.Tap("TapToContinue");
		Player.Wait(0.5f);
		// A match start passes the loading screen, then the versus screen, and reaches the
		// tournament game area about 2.5 seconds later.
		Assert.True(Game.Shows("PlayerVsAIScreen"));
		Player.Wait(2.5f);
		Assert.True(Game.Shows("GameAreaScreenTournament"));
	}

	/// <summary>
	/// A one-game match: four points to one side, then the bracket screen is back.
	/// </summary>
	internal static void Finish(bool won)
	{
		for (int point = 0; point < 4; point++)
		{
			// Four points in a row take a one-game match; won decides whether the AI's shots or
			// the player's go out.
			Rally.ShotOut(won);
		}
		// The three seconds let the result go through and bring back the bracket or an end screen.
		Player.Wait(3);
	}

	internal static int Trees()
	{
		return Engine.SceneObjects.Count(o => o != null && o.name.StartsWith("TournamentTree"));
	}

	[Fact]
	public void EntryTakesTheCostSavesAndShowsOneBracketWithThePlayersFirstOpponent()
	{
		Enter();
		Assert.True(Game.Shows("TournamentScreen"));
		// Entry to the first tournament costs 500 and is saved at once.
		Assert.Equal(19500, gameManager.instance.TotalCoin);
		Assert.Equal("19500", PlayerPrefs.GetString("TotalCoin"));
		Assert.Equal(1, Trees());
		Assert.Equal(1, gameManager.instance.tournamentNumPlayed);
		Assert.Equal(TournamentProgressState.Active, Bracket().matchSet1[0]._ProgressState);
		// The first opponent is the name drawn next to the player in the preliminary round, and
		// just one AI is on court.
		Assert.Equal(Bracket().Preliminary[1]._CharacterTag, gameManager.instance.AIname);
		Assert.Single(Engine.SceneObjects, o => o.name == "AI(Clone)");
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TooFewCoinsOpenTheCoinPopUpAndTakeNothingThenBackGoesHome()
	{
		Game.Home();
		gameManager.instance.TotalCoin = 900;
		Player.Tap("Tournament");
		Player.Wait(0.5f);
		Player.Tap("tournamentType2");
		Player.Wait(0.5f);
		// The second tournament costs 1000, so 900 opens the coin pop-up, takes nothing and builds
		// no bracket.
		Assert.True(Game.Shows("NotEnoughCoin"));
		Assert.Equal(900, gameManager.instance.TotalCoin);
		Player.Tap("BackButtonBuyCoin");
		Player.Wait(0.5f);
		Assert.False(Game.Shows("NotEnoughCoin"));
		Assert.Equal(0, Trees());
		Player.Tap("backButtonTournamentList");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("HomeScreenButton"));
	}

	[Fact]
	public void SecondTournamentCostsItsOwnEntryAndPlaysItsOwnBracket()
	{
		Enter("tournamentType2");
		Assert.Equal(19000, gameManager.instance.TotalCoin);
		Assert.Equal(1, TournamentManager.instance.SelectedTournamentIndex);
		// Index 1 builds the second bracket prefab, and the drawn opponent is one of its names.
		Assert.Equal("TournamentTreeFranceGarrad(Clone)", Bracket().name);
		Assert.Contains(gameManager.instance.AIname, Bracket().PlayerNames);
	}

	[Fact]
	public void WonMatchBringsTheBracketBackWithThePlayerMovedOnToTheNextOpponent()
	{
		Enter();
		string first = gameManager.instance.AIname;
		Play();
		// The HUD shows the opponent the bracket chose.
		Assert.Equal(first, RuleTests.Hud("AINameAds"));
		Finish(true);
		Assert.True(Game.Shows("TournamentScreen"));
		Assert.Equal(1, Trees());
		Assert.Equal(TournamentProgressState.Decided_WinnerIs1, Bracket().matchSet1[0]._ProgressState);
		// The player's trail: the won match's lines to the player are green, those to the loser black.
		Color[] lines = Bracket().matchSet1[0].GetComponentsInChildren<Renderer>().Where(line => line.name == "Line(Clone)").Select(line => line.material.color).ToArray();
		Assert.Equal(new[] { Color.green, Color.green, Color.green, Color.black, Color.black, Color.black }, lines);
		Assert.Equal(TournamentProgressState.Active, Bracket().matchSet2[0]._ProgressState);
		// The next opponent is the name the bracket put into matchSet1[1], the neighbouring
		// first-round match, and there is still just one AI object after the change.
		Assert.Equal(Bracket().matchSet1[1]._CharacterTag, gameManager.instance.AIname);
		Assert.Single(Engine.SceneObjects, o => o.name == "AI(Clone)");
		Play();
		Assert.Equal(gameManager.instance.AIname, RuleTests.Hud("AINameAds"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LostMatchEndsTheTournamentWithTheLostScreenAndHomeGoesHome()
	{
		Enter();
		Play();
		Finish(false);
		Assert.True(Game.Shows("Tournament1LostScreen"));
		// A loss removes the bracket, its trees and every CrossObj, and pays nothing: the balance
		// stays at 19500 after the 500 entry.
		Assert.Null(Bracket());
		Assert.Equal(0, Trees());
		Assert.Empty(GameObject.FindGameObjectsWithTag("CrossObj"));
		Assert.Equal(19500, gameManager.instance.TotalCoin);
		Player.Tap("HomeButtonLostT1");
		Player.Wait(1);
		Assert.True(Game.Shows("HomeScreenButton"));
		Assert.False(Game.Shows("TournamentScreen"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void WonFinalPaysTheFirstPrizeMarksTheTournamentAndSendsItsAchievement()
	{
		Enter();
		for (int match = 0; match < 3; match++)
		{
			Play();
			Finish(true);
		}
		Assert.True(Game.Shows("Tournament1WinScreen"));
		// Three wins take the final: the first prize of 5000 gives 19500 + 5000 = 24500, the
		// tournament's status is saved as 1 and achievement 19 is sent.
		Assert.Equal(24500, gameManager.instance.TotalCoin);
		Assert.Equal("24500", PlayerPrefs.GetString("TotalCoin"));
		Assert.Equal("5000", GameObject.Find("RewardCoin").GetComponent<Text>().text);
		Assert.Equal("1", PlayerPrefs.GetString("TournamentManager.TournamentStatusData.tournamentStatus0"));
		Assert.Contains("Send_Achievement 19", Phone.Requests);
		Assert.Equal(0, Trees());
		Assert.DoesNotContain(Engine.SceneObjects, o => o.name == "AI(Clone)");
		Player.Tap("HomeButtonWinT1");
		Player.Wait(1);
		Assert.True(Game.Shows("HomeScreenButton"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PauseResumesToTheTournamentHudAndSellsStamina()
	{
		Enter();
		Play();
		Player.Tap("PauseButtonGameAds");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("PauseScreenTournament"));
		playerControlScript.instance.Playerstamina = 40;
		Player.Tap("tenstaminaButton");
		// In a tournament pause ten stamina costs 500: 40 goes to 50 and 19500 to 19000.
		Assert.Equal(50, playerControlScript.instance.Playerstamina);
		Assert.Equal(19000, gameManager.instance.TotalCoin);
		Player.Tap("OkButton");
		Player.Wait(0.5f);
		Player.Tap("resumeButtonGame");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("GameAreaScreenTournament"));
		Assert.False(Game.Shows("PauseScreenTournament"));
	}

	[Fact]
	public void GiveUpGoesHome()
	{
		Enter();
		Play();
		// Back opens the pause screen, whose give-up button goes home and removes the AI.
		Player.Back();
		Player.Wait(0.5f);
		Player.Tap("giveupButtonGame");
		Player.Wait(1);
		Assert.True(Game.Shows("HomeScreenButton"));
		Assert.DoesNotContain(Engine.SceneObjects, o => o.name == "AI(Clone)");
		Assert.Empty(Engine.Errors);
	}
}

/// <summary>
/// How the bracket moves on: the draw, the other players' matches, a new tournament, the prizes.
/// </summary>
public class TournamentBracketTests
{
	[Fact]
	public void PlayerIsDrawnFirstAndEveryOtherNameOnce()
	{
		TournamentTests.Enter();
		TournamentHandler bracket = TournamentTests.Bracket();
		string[] drawn = bracket.Preliminary.Select(node => node._CharacterTag).ToArray();
		Assert.Equal("Player", drawn[0]);
		// drawn lists the preliminary slots in order; sorting both sides compares them as
		// collections with counts, so each name in PlayerNames is drawn exactly once.
		Assert.Equal(bracket.PlayerNames.OrderBy(name => name), drawn.OrderBy(name => name));
	}

	[Fact]
	public void AfterAWinTheRoundsOtherMatchesAreDecidedBeforeThePlayersNext()
	{
		TournamentTests.Enter();
		TournamentTests.Play();
		TournamentTests.Finish(true);
		TournamentHandler bracket = TournamentTests.Bracket();
		for (int i = 1; i < 4; i++)
		{
			TournamentSectionObject match = bracket.matchSet1[i];
			Assert.NotEqual(TournamentProgressState.UnDecided, match._ProgressState);
			Assert.NotEqual(TournamentProgressState.Active, match._ProgressState);
			// After the player's first win, matches 1 to 3 of the first round are decided, each
			// won by one of its two preliminary slots 2i and 2i+1; for i = 1 those are slots 2 and
			// 3.
			Assert.Contains(match._CharacterTag, new[] { bracket.Preliminary[2 * i]._CharacterTag, bracket.Preliminary[2 * i + 1]._CharacterTag });
		}
		// The second-round match without the player and the final both stay undecided.
		Assert.Equal(TournamentProgressState.UnDecided, bracket.matchSet2[1]._ProgressState);
		Assert.Equal(TournamentProgressState.UnDecided, bracket.matchSet3[0]._ProgressState);
	}

	[Fact]
	public void AfterALossANewTournamentPlaysItsFirstMatchEvenAgainstTheSameOpponent()
	{
		TournamentTests.Enter();
		string first = gameManager.instance.AIname;
		TournamentTests.Play();
		TournamentTests.Finish(false);
		Player.Tap("HomeButtonLostT1");
		Player.Wait(1);
		Player.Tap("Tournament");
		Player.Wait(0.5f);
		// The draw of a fresh start, which gives the same first opponent again.
		Random.InitState(0);
		Player.Tap("tournamentType1");
		Player.Wait(1);
		Assert.Equal(1, TournamentTests.Trees());
		// A second entry counts as the second tournament played and builds a single new bracket.
		Assert.Equal(2, gameManager.instance.tournamentNumPlayed);
		Assert.Equal(first, TournamentTests.Bracket().Preliminary[1]._CharacterTag);
		Assert.Single(Engine.SceneObjects, o => o.name == "AI(Clone)");
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AWonTournamentShowsItsMarkAndPaysTheRepeatPrizeWithoutAnAchievement()
	{
		Game.Home();
		// Marks the first tournament as won directly, without playing it.
		TournamentManager.instance.TournamentStatusData[0].tournamentStatusType = TournamentManager.TournamentStatus.tournamentStatus.Achieved;
		Player.Tap("Tournament");
		Player.Wait(0.5f);
		Assert.True(GameObject.Find("UKOpenWon").activeInHierarchy);
		// The won mark shows with a 1000 prize; FranceGarradWon isn't found, and GameObject.Find
		// skips inactive objects, so that mark is not shown.
		Assert.Equal("1000", RuleTests.Hud("UKOpenPrize"));
		Assert.Null(GameObject.Find("FranceGarradWon"));
		Player.Tap("tournamentType1");
		Player.Wait(1);
		for (int match = 0; match < 3; match++)
		{
			TournamentTests.Play();
			TournamentTests.Finish(true);
		}
		Assert.True(Game.Shows("Tournament1WinScreen"));
		// A repeat win pays 1000 rather than 5000, 19500 + 1000 = 20500, and sends no achievement.
		Assert.Equal(20500, gameManager.instance.TotalCoin);
		Assert.DoesNotContain("Send_Achievement 19", Phone.Requests);
	}
}
