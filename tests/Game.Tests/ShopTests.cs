/*
 * Drives the shop from the home screen with a set coin balance: tab switching and leaving, player
 * upgrades and their effect in a rally, stadium purchases and selection, coin packs and rewards
 * that hang on the phone's answer, and the daily bonus. Shop starts each case, Text reads a UI
 * label and Count counts scene objects by name. Phone requests are recorded and answered through
 * Phone.Answers, so a purchase, ad or rating pays only where a test sets its answer to "true".
 */
using System.Linq;
using PhonePlatform;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Sets the balance after the home screen is up, so it replaces the 20000 a first launch gives
	/// before the shop opens.
	/// </summary>
	static void Shop(int coins = 20000)
	{
		Game.Home();
		gameManager.instance.TotalCoin = coins;
		Player.Tap("Shop");
		Player.Wait(0.5f);
	}

	static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	static int Count(string name)
	{
		return Engine.SceneObjects.Count(o => o != null && o.name == name);
	}

	[Fact]
	public void TabsSwitchThePageAndBackLeavesNothingOfTheShop()
	{
		Shop();
		Assert.True(Game.Shows("ShopPlayerOptionScreen"));
		Player.Tap("ShopStadiumButton");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("ShopStadiumOptionsScreen"));
		Assert.False(Game.Shows("ShopPlayerOptionScreen"));
		// Switching tabs keeps a single scroll camera rather than adding one per page.
		Assert.Equal(1, Count("ScrollCamera(Clone)"));
		Player.Tap("ShopPlayerButton");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("ShopPlayerOptionScreen"));
		Assert.False(Game.Shows("ShopStadiumOptionsScreen"));
		Player.Tap("ShopStadiumButton");
		// Back comes right after a tab tap, with no wait; the shop still has to close fully,
		// leaving none of its screens, scroll camera or sub-manager behind.
		Player.Tap("ShopBackButton");
		Player.Wait(1);
		Assert.True(Game.Shows("HomeScreenButton"));
		Assert.Equal(0, Count("ShopScreen(Clone)") + Count("ShopStadiumOptionsScreen(Clone)") + Count("ScrollCamera(Clone)") + Count("subScreenManagerShop(Clone)"));
		Player.Tap("Shop");
		Player.Wait(0.5f);
		// The device back key leaves the shop just as its back button does.
		Player.Back();
		Player.Wait(0.5f);
		Assert.True(Game.Shows("HomeScreenButton"));
		Assert.Equal(0, Count("ShopPlayerOptionScreen(Clone)") + Count("ScrollCamera(Clone)"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void UpgradesCostTheNextLevelsPriceLightTheBarAndStopAtFive()
	{
		Shop(16000);
		Player.Tap("powerBuyButton");
		Assert.Equal(1, gameManager.instance.shopPlayerPowerBarValue);
		// The first power level costs 1000 (16000 to 15000) and the label then shows 2000 for the
		// next; GameObject.Find only finds active objects, so the null for powerBar2 means that
		// bar is not lit.
		Assert.Equal(15000, gameManager.instance.TotalCoin);
		Assert.True(GameObject.Find("powerBar1").activeSelf);
		Assert.Null(GameObject.Find("powerBar2"));
		Player.Wait(0.1f);
		Assert.Equal("2000", Text("powerCoinText"));
		// Five more taps: levels 2 to 5 cost 2000 + 3000 + 4000 + 5000 = 14000, taking 15000 to
		// 1000, and the fifth tap, past level five, takes nothing.
		for (int i = 0; i < 5; i++)
		{
			Player.Tap("powerBuyButton");
		}
		Assert.Equal(5, gameManager.instance.shopPlayerPowerBarValue);
		Assert.Equal(1000, gameManager.instance.TotalCoin);
		Assert.Equal("5", PlayerPrefs.GetString("shopPlayerPowerBarValue"));
		// The 1000 left pays one stamina level and leaves 0, so the speed tap right after opens
		// the coin pop-up and the speed level stays at 0.
		Player.Tap("staminaBuyButton");
		Player.Tap("speedBuyButton");
		Player.Wait(0.5f);
		Assert.Equal(1, gameManager.instance.ShopPlayerStaminaBarValue);
		Assert.Equal(0, gameManager.instance.ShopPlayerSpeedBarValue);
		Assert.True(Game.Shows("NotEnoughCoin"));
		Player.Tap("BackButtonBuyCoin");
		Player.Wait(0.5f);
		Assert.False(Game.Shows("NotEnoughCoin"));
		Assert.Equal("1", PlayerPrefs.GetString("ShopPlayerStaminaBarValue"));
		Assert.Equal(0, gameManager.instance.TotalCoin);
	}

	[Fact]
	public void UpgradeLevelsSpareThePlayersPowerAndStaminaInARally()
	{
		Game.Home();
		// Levels are set directly, with no coins spent, before an exhibition on the default match.
		gameManager.instance.shopPlayerPowerBarValue = 5;
		gameManager.instance.ShopPlayerStaminaBarValue = 5;
		gameManager.instance.ShopPlayerSpeedBarValue = 0;
		Player.Tap("Exhibition");
		Player.Wait(0.5f);
		Player.Tap("PlayButton");
		Player.Wait(0.5f);
		Player.Tap("TapToContinue");
		Player.Wait(3);
		Rally.PlayUntil(() => Rally.ServeWaiting(), false, 5);
		Player.Wait(1);
		Rally.Serve();
		Rally.PlayUntil(() => Rally.Incoming(), false, 5);
		playerControlScript player = playerControlScript.instance;
		// With stamina and power at level five and speed at 0, stamina is expected at 100 and
		// speed below 100 before the return; after the return, power is at 100 and stamina has
		// dropped.
		Assert.Equal(100, player.Playerstamina);
		Assert.True(player.playerSpeed < 100);
		Rally.Return();
		trainingBallScript ball = Rally.Ball().GetComponent<trainingBallScript>();
		Rally.PlayUntil(() => ball.senderPlayer == trainingBallScript.scoreEnum.scorePlayer && ball.transform.position.z > 0, false, 5);
		Assert.Equal(100, player.playerPower);
		Assert.True(player.Playerstamina < 100);
	}

	[Fact]
	public void BoughtStadiumsAreSavedLoadTheirScenesAndArePlayedInAnExhibition()
	{
		Shop(25000);
		Player.Tap("ShopStadiumButton");
		Player.Wait(0.5f);
		// The select button for stadium 2 doesn't show until that stadium is bought.
		Assert.Null(GameObject.Find("SelectStadium2"));
		Player.Tap("BuyButtonStadium1");
		// The first stadium costs 10000 (25000 to 15000), is saved under stadium3Value, and its
		// buy button goes; 15000 can't pay for the second, which stays unbought until the balance
		// is set to 20000.
		Assert.Equal(15000, gameManager.instance.TotalCoin);
		Assert.Equal("1", PlayerPrefs.GetString("stadium3Value"));
		Assert.Null(GameObject.Find("BuyButtonStadium1"));
		Player.Tap("BuyButtonStadium2");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("NotEnoughCoin"));
		Assert.Equal(0, gameManager.instance.stadium2Value);
		Player.Tap("BackButtonBuyCoin");
		Player.Wait(0.5f);
		gameManager.instance.TotalCoin = 20000;
		Player.Tap("BuyButtonStadium2");
		Assert.Equal(1, gameManager.instance.stadium2Value);

		// Selecting sets currentStadium and the saved StadiumValue; SelectStadium2 shows the
		// stadium3 object and SelectStadium3 the stadium2 object, with the other stadiums switched
		// off.
		Player.Tap("SelectStadium2");
		Player.Wait(0.5f);
		Assert.Equal(2, gameManager.instance.currentStadium);
		Assert.Equal("Stadium_2", PlayerPrefs.GetString("StadiumValue"));
		Assert.Contains(gameManager.instance.stadium3, gameComponent.instance.stadium);
		Assert.False(gameManager.instance.stadium1.activeSelf);
		Player.Tap("SelectStadium3");
		Player.Wait(0.5f);
		Assert.Equal(3, gameManager.instance.currentStadium);
		Assert.Equal(1, gameManager.instance.checksceneloaded2);
		Assert.True(gameManager.instance.stadium2.activeSelf);
		Assert.False(gameManager.instance.stadium3.activeSelf);

		Player.Tap("ShopBackButton");
		Player.Wait(1);
		Player.Tap("Exhibition");
		Player.Wait(0.5f);
		// In the exhibition list the bought Stadium2 plays at once, without the locked pop-up, in
		// the stadium3 object.
		Player.Tap("Stadium2");
		Player.Tap("PlayButton");
		Player.Wait(0.5f);
		Assert.False(Game.Shows("LockedScreen"));
		Assert.True(gameManager.instance.stadium3.activeSelf);
		Assert.False(gameManager.instance.stadium2.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CoinPacksPayOnlyWhenTheStoreSaysPaid()
	{
		Shop();
		Player.Tap("shopmoreCoin");
		Player.Wait(0.5f);
		Player.Tap("BuyButton2000Coin");
		// With no answer set, the request is made but the coins and the buy count stay as they
		// were, and the shop's scroll camera stays active.
		Assert.Contains("InAppConsumable 1", Phone.Requests);
		Assert.Equal(20000, gameManager.instance.TotalCoin);
		Assert.Equal(0, gameManager.instance.NoofshopCoinBuy);
		Assert.True(GameObject.Find("ScrollCamera(Clone)").activeSelf);

		// Once the store answers "true", the 60000 pack is paid (20000 to 80000), counted and
		// saved, and the new balance pays for an upgrade at once.
		Phone.Answers["InAppConsumable"] = "true";
		Player.Tap("shopmoreCoin");
		Player.Wait(0.5f);
		Player.Tap("BuyButton60000Coin");
		Assert.Equal(80000, gameManager.instance.TotalCoin);
		Assert.Equal("1", PlayerPrefs.GetString("NoofshopCoinBuy"));
		Assert.Equal("80000", PlayerPrefs.GetString("TotalCoin"));
		Player.Wait(0.5f);
		Assert.False(Game.Shows("NotEnoughCoin"));
		Player.Tap("powerBuyButton");
		Assert.Equal(1, gameManager.instance.shopPlayerPowerBarValue);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FreeCoinsComeWithAShownVideoAd()
	{
		Shop();
		Player.Tap("shopmoreCoin");
		Player.Wait(0.5f);
		Player.Tap("FreeCoinsbtn");
		// A free-coin ad pays 100 (20000 to 20100) only when the video request is answered "true".
		Assert.Contains("Show_Video_Ads ", Phone.Requests);
		Assert.Equal(20000, gameManager.instance.TotalCoin);
		Phone.Answers["Show_Video_Ads"] = "true";
		Player.Tap("shopmoreCoin");
		Player.Wait(0.5f);
		Player.Tap("FreeCoinsbtn");
		Assert.Equal(20100, gameManager.instance.TotalCoin);
		Assert.Equal("20100", PlayerPrefs.GetString("TotalCoin"));
	}

	[Fact]
	public void RatingIsAskedUntilTheAppIsRatedWhichPaysOnceAndHidesTheButton()
	{
		Shop();
		Player.Tap("shopmoreCoin");
		Player.Wait(0.5f);
		Player.Tap("RateAppButton");
		Assert.Equal(20000, gameManager.instance.TotalCoin);
		Assert.Equal(0, PlayerPrefs.GetInt("IsRateAPPDone"));
		Phone.Answers["DirectRateApplication"] = "true";
		Player.Tap("shopmoreCoin");
		Player.Wait(0.5f);
		// The button is taken before the paid tap because it is hidden afterwards and can then no
		// longer be found by name.
		GameObject rateButton = BuyMoreCoinScreenGUIItemManager.instance._rateAppButton;
		Player.Tap("RateAppButton");
		Assert.Equal(20500, gameManager.instance.TotalCoin);
		Assert.Equal(1, PlayerPrefs.GetInt("IsRateAPPDone"));
		Assert.False(rateButton.activeSelf);
		Player.Tap("shopmoreCoin");
		Player.Wait(0.5f);
		Player.Tap("RateAppButton");
		// The rating pays 500 once; the third tap, on the hidden button, sends no request, so only
		// two reach the phone and the balance stays 20500.
		Assert.Equal(2, Phone.Requests.Count(r => r.StartsWith("DirectRateApplication")));
		Assert.Equal(20500, gameManager.instance.TotalCoin);
	}

	[Fact]
	public void DailyBonusComesWithTheDaysFirstHomeScreenAndPaysThePickedBox()
	{
		// Starts without Game.Home, which would mark today's bonus as taken, so the first home
		// screen brings up the bonus screen.
		Game.FirstLaunch();
		Player.Type("Ann");
		Player.Tap("LetsPlayButton");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("BonusUIButtonScreen4"));
		// While the bonus screen is up, the Shop button does nothing.
		Player.Tap("Shop");
		Assert.False(Game.Shows("ShopScreen"));
		Player.Tap("Bonus3Button");
		// Box 3 pays entry 2 of the bonus data: its value shows first, the other eight appear two
		// seconds later, and the coins are added only as the screen closes, 2.5 seconds after
		// that.
		Assert.Equal(DailyBonusHandler.instance._arrData[2].ToString(), Text("Bonus3Value"));
		Assert.Equal(1, Enumerable.Range(1, 9).Count(i => GameObject.Find("Bonus" + i + "Value") != null));
		Player.Wait(2);
		Assert.Equal(9, Enumerable.Range(1, 9).Count(i => GameObject.Find("Bonus" + i + "Value") != null));
		Assert.Equal(20000, gameManager.instance.TotalCoin);
		Player.Wait(2.5f);
		Assert.False(Game.Shows("BonusUIButtonScreen4"));
		int coins = 20000 + DailyBonusHandler.instance._arrData[2];
		Assert.Equal(coins, gameManager.instance.TotalCoin);
		Assert.Equal(coins.ToString(), PlayerPrefs.GetString("TotalCoin"));
		// The claim stores today's date in the same yyyy_M_d form that Game.Home writes.
		Assert.Equal(System.DateTime.Now.ToString("yyyy_M_d"), PlayerPrefs.GetString("StoredDateTime"));

		Player.Tap("Shop");
		Player.Wait(0.5f);
		Player.Tap("powerBuyButton");
		Assert.Equal(1, gameManager.instance.shopPlayerPowerBarValue);
		Player.Tap("ShopBackButton");
		Player.Wait(1);
		Assert.True(Game.Shows("HomeScreenButton"));
		Assert.False(Game.Shows("BonusUIButtonScreen4"));
		// An older stored date makes the next return to the home screen, here from the stats
		// screen, bring the bonus screen back.
		PlayerPrefs.SetString("StoredDateTime", "2000_1_1");
		Player.Tap("Stats");
		Player.Wait(0.5f);
		Player.Tap("BackButton");
		Player.Wait(0.5f);
		Assert.True(Game.Shows("BonusUIButtonScreen4"));
	}
}
