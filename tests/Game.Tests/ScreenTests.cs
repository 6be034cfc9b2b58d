/*
 * Checks the screen manager from the home screen: one screen replacing another, clicks held back
 * until a screen has settled, the exit callback timed to the exit animation, and input limited to
 * the active group.
 */
using UnityEngine;
using Xunit;

public class ScreenTests
{
	[Fact]
	public void LoadScreenByNameReplacesTheScreenOnShow()
	{
		Game.Home();
		Assert.True(Game.Shows("HomeScreenButton"));
		Assert.False(Game.Shows("WelcomeScreen"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ClickReachesTheScreenOnlyOnceSettled()
	{
		Game.Home();
		Player.Tap("Stats");
		// Back tapped before the profile screen has settled is ignored, so after the wait the
		// profile is still shown.
		Player.Tap("BackButton");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("PlayerProfileScreen"));
		Player.Tap("BackButton");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("HomeScreenButton"));
		Assert.False(Game.Shows("PlayerProfileScreen"));
	}

	[Fact]
	public void ExitingScreenCallsBackAfterItsExitAnimation()
	{
		Game.Home();
		HomeScrenGUIItemsManager home = GameObject.Find("HomeScreenButton(Clone)").GetComponent<HomeScrenGUIItemsManager>();
		bool called = false;
		home.onExitCompleteCallBack = delegate { called = true; };
		// Setting the state to Exiting starts the exit; the callback comes between 0.1 and 0.4
		// seconds later.
		home.State = eGUI_ITEMS_MANAGER_STATE.Exiting;
		Player.Wait(0.1f);
		Assert.False(called);
		Player.Wait(0.3f);
		Assert.True(called);
	}

	[Fact]
	public void OnlyTheActiveGroupTakesInputWhileItsManagerLives()
	{
		Game.Home();
		GameObject popUp = Object.Instantiate(MainScene.popUpManager);
		// While the pop-up manager lives and only subscreen2 is active, the Stats button does
		// nothing; once the pop-up is destroyed, the same tap opens the profile.
		GameObject.Find("ScreenManagerHandler").GetComponent<ScreenManagerHandler>().SetActiveScreenManagerGroup(new[] { "subscreen2" });
		Player.Tap("Stats");
		Player.Wait(0.5f);
		Assert.False(Game.Shows("PlayerProfileScreen"));
		Object.Destroy(popUp);
		Player.Wait(0.1f);
		Player.Tap("Stats");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("PlayerProfileScreen"));
	}
}
