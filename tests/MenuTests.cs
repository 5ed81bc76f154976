/*
 * Drives the menu scene with Host command scripts from a fresh start. It checks page modes, saved
 * PlayerPrefs values, objects found by name, and console lines printed by links, quits, ads and
 * purchases. Taps name scene objects. Waits advance game time in seconds, so sliding panels and
 * level loads finish before the checks. Output captures what a script prints, and that is how
 * stubbed services such as OpenURL and Quit are observed.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstLaunchGrantsCoinsAndCarOnceAndPlaysTitleMusic()
	{
		// A first launch grants 12500 coins and owns car 0.
		Assert.Equal(12500, PlayerPrefs.GetInt("GameCoin"));
		Assert.Equal(1, PlayerPrefs.GetInt("HaveCar0"));
		Assert.NotNull(Find("01_MainBG"));
		Assert.True(Get<AudioSource>("TitleBGM").isPlaying);

		// Reloading the main scene with coins already saved keeps the 5, so the grant does not run
		// a second time.
		PlayerPrefs.SetInt("GameCoin", 5);
		GameController.instance.LoadMain();
		Host.Step(2);
		Assert.Equal(5, PlayerPrefs.GetInt("GameCoin"));
	}

	[Fact]
	public void ButtonsMoveBetweenPages()
	{
		Run("tap 01_MainBG");
		Assert.Equal(MainGUI.GUIMode.THEME, Mode);
		Run("tap ThemeStage", "tap 13_StageTopGarage");
		Assert.Equal(MainGUI.GUIMode.GARAGE, Mode);
		Run("tap 73_GarageOK", "tap ThemeStage", "tap 10_StageMenuBack");
		Assert.Equal(MainGUI.GUIMode.THEME, Mode);
		Run("tap ThemePractice", "tap PracticeBack");
		Assert.Equal(MainGUI.GUIMode.THEME, Mode);
		Run("tap ThemeTimeAttack");
		Assert.Equal(MainGUI.GUIMode.TIMEATTACK, Mode);
		Run("tap TimeAttackBack", "tap ThemeBack", "tap ShopBtn");
		Assert.Equal(MainGUI.GUIMode.SHOP, Mode);
		Run("tap ShopCancel");
		Assert.Equal(MainGUI.GUIMode.MAIN_MENU, Mode);
	}

	[Fact]
	public void MorePanelSlidesDownAndBack()
	{
		Run("tap 05_MoreBtn", "wait 1.1");
		// "show" prints each object's path, and adds an "@(…)" offset only when the object is
		// moved. After the first tap and 1.1 s the panel sits 85 below its place. After the second
		// tap the line ends right after the name.
		Assert.Contains("MAIN_MENU/MainMore  @(0 -85 0)\n", Output("show"));
		Run("tap 05_MoreBtn", "wait 1.1");
		Assert.Contains("MAIN_MENU/MainMore\n", Output("show"));
	}

	[Fact]
	public void LinksOpen()
	{
		// The stub's OpenURL only logs "Application.OpenURL: " plus the URL, so the link is
		// checked in the captured output.
		Assert.Contains("OpenURL: http://www.facebook.com/examplegamepage", Output("tap 02_Facebook"));
		Assert.Contains("OpenURL: http://www.studio.example/games/MoreGame2", Output("tap MoreGame2"));
	}

	[Fact]
	public void StageListShowsTrophyTimeLocksAndComingSoon()
	{
		PlayerPrefs.SetInt("NormalAward 1", 3);
		// 7550 hundredths is 75.5 s, shown as "01:15:50".
		PlayerPrefs.SetInt("NormalLap Time 1", 7550);
		// Clearing stage 1 unlocks stage 2 but not stage 3, and button 6 shows the coming-soon
		// sprite.
		PlayerPrefs.SetInt("NormalClearStage", 1);
		Run("tap 01_MainBG", "tap ThemeStage");
		Assert.Equal("trophy_3", Child("1", "Trophy").GetComponent<UISprite>().spriteName);
		Assert.Equal("01:15:50", Child("1", "Time").GetComponent<UILabel>().text);
		Assert.False(Child("2", "Lock").activeSelf);
		Assert.True(Child("3", "Lock").activeSelf);
		Assert.Equal("bttn_comingSoon_001", Sprite("6"));
	}

	[Fact]
	public void PracticeListOpensEveryStageButTheLast()
	{
		PlayerPrefs.SetInt("PracticeAward 2", 1);
		Run("tap 01_MainBG", "tap ThemePractice");
		Assert.True(GameController.instance.IsGameMode(GameController.GameMode.PRACTICE));
		// The practice grid holds five stages and even the fifth has no lock. Awards are read per
		// stage from "PracticeAward n".
		Assert.Equal(5, Find("PracticeGrid").transform.childCount);
		Assert.False(Child("5", "Lock").activeSelf);
		Assert.Equal("trophy_1", Child("2", "Trophy").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void TimeAttackPageShowsRankAndBestStepAndStartsStageOne()
	{
		GameNetwork.SetData(SystemInfo.deviceUniqueIdentifier, "TimeAttackStep", 3);
		// This device has step 3 and a rival has 50, so the device ranks second.
		GameNetwork.SetData("rival", "TimeAttackStep", 50);
		Run("tap 01_MainBG", "tap ThemeTimeAttack");
		Assert.Equal("2", Label("TimeAttackRank"));
		Assert.Equal("3", Label("TimeAttackBestStep"));
		Run("tap TimeAttackStart");
		Assert.Equal("stage1", Application.loadedLevelName);
		Assert.Equal(1, GameController.currStage);
	}

	[Fact]
	public void StageButtonLoadsItsStageAndLockedOneDoesNothing()
	{
		// With nothing cleared, button 2 is locked and 6 is coming soon. Tapping them and waiting
		// leaves the level-select scene loaded, and only stage 1 loads.
		Run("tap 01_MainBG", "tap ThemeStage", "tap 2", "tap 6", "wait 0.1");
		Assert.Equal("select_level", Application.loadedLevelName);
		Run("tap 1");
		Assert.Equal("stage1", Application.loadedLevelName);
		Assert.Equal(1, GameController.currStage);
	}

	[Fact]
	public void GarageListsCarsInUseWithStatsLocksAndBuyButtons()
	{
		Run("tap 01_MainBG", "tap ThemeStage", "tap 13_StageTopGarage");
		// Grid children are named one above the car index, so child "1" is car 0, the car owned
		// from the first launch.
		Assert.Equal(6, Find("89_GarageScrollGrid").transform.childCount);
		Assert.Equal("Charger", Child("1", "Name").GetComponent<UILabel>().text);
		Assert.Equal(0.43f, Child("1", "Speed").GetComponent<UISprite>().fillAmount, 3);
		Assert.False(Child("1", "Lock").activeSelf);
		Assert.False(Child("1", "Buy").activeSelf);
		Assert.True(Child("1", "Select").activeSelf);
		Assert.True(Child("2", "Lock").activeSelf);
		// The buy sprite is grey at 12500 coins. BuyingTakesCoins... shows car 1 costs 13000,
		// which is more than that.
		Assert.Equal("bttn_BuyGrey_001", Child("2", "Buy").GetComponent<UISprite>().spriteName);
		Assert.Null(Find("4"));
		Assert.Equal("12500", Label("GarageCoin"));
		Assert.Equal("0", Label("GarageTrophy"));
		Assert.Contains("price = 12500", Label("LogLabel"));
		Run("tap CarBuyInfo");
		Assert.NotNull(Find("CarBuyPopup"));
	}

	[Fact]
	public void OwnedCarIsSelectedAndLockedOneIsNot()
	{
		PlayerPrefs.SetInt("HaveCar1", 1);
		// Child "3" is car 2, which is not owned, so tapping it leaves the selection at 0. Child
		// "2" is car 1, which is owned.
		Run("tap 01_MainBG", "tap ThemeStage", "tap 13_StageTopGarage", "tap 3");
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedCar"));
		Run("tap 2");
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));
		Assert.True(Child("2", "Select").activeSelf);
		Assert.False(Child("1", "Select").activeSelf);
	}

	[Fact]
	public void BuyingTakesCoinsOnlyWhenThereAreEnough()
	{
		PlayerPrefs.SetInt("GameCoin", 20000);
		Run("tap 01_MainBG", "tap ThemeStage", "tap 13_StageTopGarage");
		// With 20000 coins the sprite turns red. Buying takes 13000, leaving 7000, and buying also
		// selects the car.
		Assert.Equal("bttn_BuyRed_001", Child("2", "Buy").GetComponent<UISprite>().spriteName);
		Child("2", "Buy").SendMessage("OnClick");
		Assert.Equal(7000, PlayerPrefs.GetInt("GameCoin"));
		Assert.Equal(1, PlayerPrefs.GetInt("HaveCar1"));
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));
		Assert.Equal("7000", Label("GarageCoin"));
		// Car 2 costs more than the 7000 left, so coins and ownership stay as they were.
		Child("3", "Buy").SendMessage("OnClick");
		Assert.Equal(7000, PlayerPrefs.GetInt("GameCoin"));
		Assert.Equal(0, PlayerPrefs.GetInt("HaveCar2"));
	}

	[Fact]
	public void ShopPurchaseAndRestoreAreAnsweredUnpaid()
	{
		Run("tap ShopBtn");
		// While IAPManager.paid is false, both calls print that they were not paid. Once it is
		// true, the remove-ad button is destroyed and its price label cleared.
		string output = Output("tap BuyRemoveAd", "tap Restore");
		Assert.Contains("purchase of item 0: not paid", output);
		Assert.Contains("restore: not paid", output);
		Assert.Contains("GetProductData", output);
		Assert.NotNull(Find("BuyRemoveAd"));
		IAPManager.paid = true;
		Run("tap BuyRemoveAd");
		Assert.Null(Find("BuyRemoveAd"));
		Assert.Equal("", Label("NoAdPrice"));
		Run("tap ShopBack");
		Assert.Equal(MainGUI.GUIMode.MAIN_MENU, Mode);
	}

	[Fact]
	public void EscapeAsksThenQuits()
	{
		Run("key escape");
		Assert.NotNull(Find("ExitPannel"));
		Run("tap ExitNo");
		Assert.Null(Find("ExitPannel"));
		// With the panel already open, a second escape quits. The third escape reopens the panel,
		// so ExitYes is there to tap.
		Run("key escape");
		Assert.Contains("Application.Quit", Output("key escape"));
		Assert.Contains("Application.Quit", Output("tap ExitYes"));
	}

	[Fact]
	public void ExitAdShowsBannerOpensLinkAndCancels()
	{
		Run("key escape");
		Assert.True(Get<UITexture>("ExitAdBanner").enabled);
		Assert.Contains("OpenURL: http://www.studio.example/rp3d/more", Output("tap ExitAdBanner"));
		Run("tap ExitAdCancel");
		Assert.Null(Find("ExitPannel"));
		// Cancelling restores timeScale to 1. Cancelling on the theme page leaves the player on
		// that page.
		Assert.Equal(1f, Time.timeScale);
		Run("tap 01_MainBG", "key escape", "tap ExitAdCancel");
		Assert.Equal(MainGUI.GUIMode.THEME, Mode);
		Run("key escape");
		Assert.Contains("Application.Quit", Output("tap ExitAdQuit"));
	}

	[Fact]
	public void VersionNoticeFromConfigShowsOnTheMenu()
	{
		// The version notice is present on the first menu and gone once the title is tapped.
		Assert.NotNull(Find("VersionPannel"));
		Run("tap 01_MainBG");
		Assert.Null(Find("VersionPannel"));
	}

	[Fact]
	public void AdBannerShowsOnMenuScreensOnly()
	{
		// The banner is shown on entering the theme page. Moving within the menu prints nothing
		// about it, and it is hidden once a stage loads.
		Assert.Contains("banner shown", Output("tap 01_MainBG"));
		Assert.DoesNotContain("banner", Output("tap ThemeStage"));
		Assert.Contains("banner hidden", Output("tap 1", "wait 0.2"));
	}
}
