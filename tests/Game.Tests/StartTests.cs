/*
 * Starts the game as the host does and checks what lasts across a restart: the name and coins from
 * the first launch and the sound and music settings. It also checks the requests the home screen
 * sends to the phone and the figures on the stats screen. The restart tests use their own prefs
 * file, emptied by deleting the temporary file first, and delete it again at the end.
 */
using System.IO;
using PhonePlatform;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstLaunchAsksTheNameThenKeepsProgressOverARestart()
	{
		string prefs = Path.GetTempFileName();
		File.Delete(prefs);
		Player.Start(prefs);
		Player.Wait(1.5f);
		// Partway through the load, at 1.5 of the 4 seconds, the slider is between 0.4 and 0.6.
		Assert.InRange(GameObject.Find("LoadingHandler").GetComponent<Slider>().value, 0.4f, 0.6f);
		Player.Wait(2.5f);
		Assert.True(Game.Shows("WelcomeScreen"));
		Player.Type("Ann");
		Player.Tap("LetsPlayButton");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("HomeScreenButton"));
		// A first launch starts with 20000 coins and sends the first-main-menu analytics event
		// exactly once.
		Assert.Equal(20000, gameManager.instance.TotalCoin);
		Assert.Equal("Ann", PlayerPrefs.GetString("PlayerName"));
		Assert.Single(Phone.Requests, "GoogleAnalyticsEvent Session_FirstMainMenu_Success");
		gameManager.instance.TotalCoin = 12345;
		// The changed balance is expected back after the restart, and the test relies on these two
		// calls, made before it, to get it into the file.
		dataStorageInDeviceManager.instance.DataFromDevice(false);
		PlayerPrefs.Save();

		Player.Start(prefs);
		Player.Wait(4);
		Assert.True(Game.Shows("HomeScreenButton"));
		Assert.False(Game.Shows("WelcomeScreen"));
		Assert.Equal("Ann", gameManager.instance.PlayerName);
		Assert.Equal(12345, gameManager.instance.TotalCoin);
		// The second start goes straight to the home screen with the saved name and coins and
		// sends no first-menu event.
		Assert.DoesNotContain("GoogleAnalyticsEvent Session_FirstMainMenu_Success", Phone.Requests);
		File.Delete(prefs);
	}

	[Fact]
	public void SettingsSwitchSoundAndMusicKeptOverARestartThenGiveInputBackToHome()
	{
		string prefs = Path.GetTempFileName();
		File.Delete(prefs);
		Game.Home(prefs);
		AudioSource music = Camera.main.GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Player.Tap("Setting");
		Player.Tap("Sound_0");
		Player.Tap("Music_0");
		Assert.Equal(0, gameManager.instance.sound);
		Assert.Equal(0, gameManager.instance.sfx);
		Assert.False(music.isPlaying);
		// While the settings page is open the Stats button does nothing; after Cancel the same tap
		// opens the profile.
		Player.Tap("Stats");
		Assert.False(Game.Shows("PlayerProfileScreen"));
		Player.Tap("CancelButton");
		Player.Wait(0.2f);
		Assert.False(Game.Shows("SettingPage"));
		Player.Tap("Stats");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("PlayerProfileScreen"));
		PlayerPrefs.Save();

		// Restarting on the same file keeps both switched off, with the music silent; switching
		// them back on plays the music again.
		Game.FirstLaunch(prefs);
		music = Camera.main.GetComponent<AudioSource>();
		Assert.Equal(0, gameManager.instance.sound);
		Assert.Equal(0, gameManager.instance.sfx);
		Assert.False(music.isPlaying);
		Player.Tap("Setting");
		Player.Tap("Sound_1");
		Player.Tap("Music_1");
		Assert.True(music.isPlaying);
		Assert.Equal(1, gameManager.instance.sfx);
		File.Delete(prefs);
	}

	[Fact]
	public void HomeSendsLeaderboardAchievementAndVideoRequestsAndBackQuits()
	{
		Game.Home();
		Player.Tap("Achievements");
		Player.Tap("AchievementSecond");
		Player.Tap("RemoveAdsButton");
		Assert.Contains("Show_Score ", Phone.Requests);
		Assert.Contains("Show_Achievement ", Phone.Requests);
		Assert.Contains("Show_Video_Ads ", Phone.Requests);
		// None of the three requests changes the balance of 20000.
		Assert.Equal(20000, gameManager.instance.TotalCoin);
		// Back on the home screen asks the engine to quit.
		Player.Back();
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void StatsShowThePlayersFigures()
	{
		Game.Home();
		gameManager.instance.totalGamePlayed = 7;
		gameManager.instance.breakPointCount = 3;
		Player.Tap("Stats");
		Player.Wait(0.5f);
		Assert.Equal("7", GameObject.Find("GamesPlayed").GetComponent<Text>().text);
		Assert.Equal("3", GameObject.Find("BreakPoints").GetComponent<Text>().text);
	}
}
