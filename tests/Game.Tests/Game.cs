using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does, on an empty PlayerPrefs store (or the file given), and gets to
/// the home screen.
/// </summary>
static class Game
{
	public static void FirstLaunch(string prefs = null)
	{
		Player.Start(prefs);
		Player.Wait(4);
	}

	public static void Home(string prefs = null)
	{
		FirstLaunch(prefs);
		Player.Type("Ann");
		Player.Wait(0.2f);
		// Today's daily bonus taken already: the home screen comes up alone.
		PlayerPrefs.SetString("StoredDateTime", System.DateTime.Now.ToString("yyyy_M_d"));
		Assert.True(Player.Tap("LetsPlayButton"));
		Player.Wait(0.5f);
	}

	public static bool Shows(string screen)
	{
		return Player.Screens().Contains(screen + "(Clone)");
	}
}
