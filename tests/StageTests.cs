/*
 * Plays stages the way a player would: from the menu taps or StartStage, then pedals, steering
 * drags, trigger entries, wall hits and timed waits. Results are read from GUI mode, labels,
 * PlayerPrefs and coins. Timings build on each other: a stage reaches PLAY 3.2 s after the skip
 * tap, and parking needs all four corners inside for more than 0.2 s. Award and prize numbers
 * follow from the 12500 starting coins and the three lives.
 */
using UnityEngine;
using Xunit;

public class StageTests : GameTest
{
	[Fact]
	public void StageStartsWithIntroFlightCountdownAndPlay()
	{
		Run("tap 01_MainBG", "tap ThemeStage", "tap 1", "wait 0.2");
		// 0.2 s in, the intro flight is running with the main camera off. After 8 s more the game
		// is in PLAY on its own.
		Assert.True(Get<MovingCamera>("Intro Camera").isMoving);
		Assert.False(Get<Camera>("Main Camera").enabled);
		Assert.Equal(MainGUI.GUIMode.READY, Mode);
		Run("wait 8");
		Assert.Equal(MainGUI.GUIMode.PLAY, Mode);
		Assert.True(Get<Camera>("Main Camera").enabled);
		// Only stage 1's object is active, not stage 2's.
		Assert.NotNull(Find("1"));
		Assert.Null(Find("2"));
		Assert.NotNull(Get<CoinCollision>("CoinGold"));
		Assert.Equal("1", Label("StageLabel"));
		Assert.Equal("STAGE", Label("TopBarStage"));
		Assert.True(Get<AudioSource>("GameBGM").isPlaying);
	}

	[Fact]
	public void TapSkipsIntroAndCountdownTicks()
	{
		Run("tap 01_MainBG", "tap ThemeStage", "tap 1", "wait 0.1", "tap GamePlayReadySkip", "wait 1.05");
		// The skip comes 0.1 s in. 1.05 s later the count reads "2", and 2.1 s after that play has
		// begun.
		Assert.Equal("2", Label("CountLabel"));
		Run("wait 2.1");
		Assert.Equal(MainGUI.GUIMode.PLAY, Mode);
	}

	[Fact]
	public void PedalsGearSteeringAndBoosterDriveTheCar()
	{
		StartStage();
		// One second on the accelerator gives positive speed and moves the car along +z.
		Run("press Acc", "wait 1", "release Acc");
		Assert.True(0 < Car.instance.speed && 0 < Car.instance.transform.position.z);
		Run("press Brake");
		// The brake light object exists only while the brake is held. A second of braking brings
		// speed to exactly 0.
		Assert.NotNull(Find("BrakeLightL"));
		Run("wait 1", "release Brake");
		Assert.Equal(0, Car.instance.speed);
		Assert.Null(Find("BrakeLightL"));

		// Tapping the gear switches to reverse, so the same pedal now gives negative speed.
		Run("tap 31_GamePlayGearBG", "press Acc", "wait 0.5", "release Acc");
		Assert.Equal("gear_R_001", Sprite("31_GamePlayGearBG"));
		Assert.NotNull(Find("33_GamePlayGearR"));
		Assert.True(Car.instance.speed < 0);

		// The touch position is zeroed so the drags are measured from a known starting point.
		UICamera.currentTouch.pos = Vector2.zero;
		Run("press Handler", "drag Handler -100 100", "drag Handler -200 0", "drag Handler -100 -100", "drag Handler 0 0", "drag Handler -100 100", "drag Handler 0 0");
		// After this drag path the wheel reads 270°. A second after release it reads 0, so it
		// returns to centre on its own.
		Assert.Equal(270, Find("Handler").transform.eulerAngles.z, 1);
		Run("release Handler", "wait 1");
		Assert.Equal(0, Find("Handler").transform.eulerAngles.z, 1);
		Run("press Handler", "drag Handler -100 100", "drag Handler -200 0", "drag Handler -100 -100", "drag Handler 0 0");
		Run("drag Handler -100 100", "drag Handler -200 0", "drag Handler -100 -100", "drag Handler 0 0", "release Handler", "wait 0.5");
		// This longer path ends two loops round. Half a second after release the wheel is still
		// between 90 and 270, so it has not yet returned to centre.
		Assert.InRange(Find("Handler").transform.eulerAngles.z, 90, 270);

		// The second tap comes while the booster is recharging: the delay fill is between 0.3 and
		// 0.7 and BoosterFull is absent until a further second passes.
		Run("tap BoosterGUI", "wait 0.5", "tap BoosterGUI");
		Assert.InRange(Get<UISprite>("BoosterDelay").fillAmount, 0.3f, 0.7f);
		Assert.Null(Find("BoosterFull"));
		Run("wait 1");
		Assert.NotNull(Find("BoosterFull"));
	}

	[Fact]
	public void CameraFollowsZoomsResetsAndOrbits()
	{
		StartStage();
		SmoothFollow follow = Get<SmoothFollow>("Main Camera");
		// The follow distance starts at 15. The zoom button moves it to 20 and swaps the button to
		// its zoom-in sprite.
		Assert.Equal(15, follow.distance);
		Run("tap 23_GamePlayCameraZoom", "wait 1");
		Assert.Equal(20, follow.distance);
		Assert.Equal("bttn_CameraZoomIn_001", Sprite("23_GamePlayCameraZoom"));
		UICamera.currentTouch.pos = Vector2.zero;
		// A 300-pixel drag on the scroll button orbits the camera to a positive rotationY. The
		// default button brings it back to about 0 within 3 s.
		Run("drag ScrollButton 300 0");
		Assert.True(0 < follow.rotationY);
		Run("tap 24_GamePlayCameraDefult", "wait 3");
		Assert.InRange(follow.rotationY, -0.2f, 0.2f);
		// The angle is 70 inside the trigger and returns to 45 after leaving it.
		Run("enter CameraAngleTrigger Body", "wait 3");
		Assert.Equal(70, follow.angle, 0);
		Run("exit CameraAngleTrigger Body", "wait 3");
		Assert.Equal(45, follow.angle, 0);
	}

	[Fact]
	public void PauseStopsTimeUntilResumed()
	{
		// Escape during READY opens the pause panel.
		Run("tap 01_MainBG", "tap ThemeStage", "tap 1", "wait 0.1", "key escape");
		Assert.NotNull(Find("GamePause"));
		// Paused on the frame the clock starts.
		Run("tap 38_GamePausePlay", "tap GamePlayReadySkip", "wait 2.9333", "key escape", "wait 0.1");
		Run("tap 38_GamePausePlay", "wait 0.1");
		// After resuming, the clock has moved off zero.
		Assert.NotEqual("00:00:00:00", Label("GameTime"));
		Run("tap 29_GamePlayPause");
		Assert.NotNull(Find("GamePause"));
		// Pausing sets timeScale to 0, so a one-second wait leaves the clock label unchanged.
		Assert.Equal(0, Time.timeScale);
		string clock = Label("GameTime");
		Run("wait 1");
		Assert.Equal(clock, Label("GameTime"));
		Run("tap 38_GamePausePlay");
		Assert.Null(Find("GamePause"));
		Assert.Equal(1, Time.timeScale);
		// Escape also pauses during play.
		Run("key escape");
		Assert.NotNull(Find("GamePause"));
	}

	[Fact]
	public void HudShowsClockLivesCoinsAndNaviToActiveZone()
	{
		StartStage();
		Run("wait 1");
		// The clock shows four fields, and one second of play reads 00:00:01.
		Assert.StartsWith("00:00:01:", Label("GameTime"));
		Assert.Equal("12500", Label("25_GamePlayMoney"));
		Assert.NotNull(Find("28_GamePlayLife3"));
		// One wall hit removes the third life icon and leaves the second.
		Run("hit Wall Body");
		Assert.Null(Find("28_GamePlayLife3"));
		Assert.NotNull(Find("27_GamePlayLife2"));
		Assert.Equal(0, Get<Navi>("Navi").angleT, 1);
		Park("Zone1");
		// The navigation arrow's target angle changes once Zone1 is parked and the next zone is
		// active.
		Assert.Equal(-18.4f, Get<Navi>("Navi").angleT, 1);
	}

	[Fact]
	public void ThreeCrashesFailTheStage()
	{
		StartStage();
		string output = Output("hit Wall Body", "hit Wall Body", "hit Wall Body");
		// The fail popup uses the POPUP_SUCCESS mode too, and is told apart by TitleFail and the
		// retry button.
		Assert.Equal(MainGUI.GUIMode.POPUP_SUCCESS, Mode);
		Assert.NotNull(Find("TitleFail"));
		Assert.NotNull(Find("58_GameFailRetry"));
		Assert.True(Get<AudioSource>("Failed").isPlaying);
		Assert.Contains("GoogleAnalytics: LogScreen stage1 - Fail", output);
		Assert.NotNull(Find("CrashEffect(Clone)"));
		// A fourth hit leaves lifeCount at 0 rather than going below it.
		Run("hit Wall Body");
		Assert.Equal(0, GameController.instance.lifeCount);
	}

	[Fact]
	public void CoinsAddTheirValueOnce()
	{
		StartStage();
		Run("enter CoinSilver Body", "enter CoinGold Body");
		// The two coins add 15 in total to the 12500 start.
		Assert.Equal(12515, GameController.instance.GetGameCoin());
		Assert.Null(Find("CoinSilver"));
		Assert.NotNull(Find("CoinEffect01(Clone)"));
		// Entering Wall adds nothing, so a coin's value is only added once for that coin.
		Run("enter Wall Body");
		Assert.Equal(12515, GameController.instance.GetGameCoin());
	}

	[Fact]
	public void ParkingNeedsFourCornersFacingForwardForMoreThanAFifthOfASecond()
	{
		StartStage();
		foreach(string corner in new string[] { "ParkingFL", "ParkingFR", "ParkingRL" })
			Run("enter Zone1 " + corner);
		// The fourth corner enters 0.5 s after the others. 0.1 s later Zone1 is still there, and
		// after 0.2 s more it is gone and Zone2 appears.
		Run("wait 0.5", "enter Zone1 ParkingRR", "wait 0.1");
		Assert.NotNull(Find("Zone1"));
		Run("wait 0.2");
		Assert.Null(Find("Zone1"));
		Assert.NotNull(Find("Zone2"));

		// Facing backwards, two corners inside are enough to show the reverse warning. Even with
		// all four inside for 0.5 s the zone does not clear.
		Car.instance.transform.rotation = Quaternion.Euler(0, 180, 0);
		Run("enter Zone2 ParkingFL", "enter Zone2 ParkingFR", "wait 0.1");
		Assert.NotNull(Find("ReverseParking"));
		Run("enter Zone2 ParkingRL", "enter Zone2 ParkingRR", "wait 0.5");
		Assert.Equal(MainGUI.GUIMode.PLAY, Mode);
		// Leaving the zone removes the warning.
		Run("exit Zone2 ParkingRR", "exit Zone2 ParkingRL", "exit Zone2 ParkingFR");
		Assert.Null(Find("ReverseParking"));
	}

	[Fact]
	public void ClearSavesAwardRecordAndPrizeAndShowsTheBoard()
	{
		StartStage();
		Park("Zone1");
		Park("Zone2");
		// A clear with all three lives gives gold, which is trophy_3 and award 3, with a new lap
		// record.
		Assert.NotNull(Find("TitleGold"));
		Assert.Equal("trophy_3", Get<ResultBoard>("ResultBoard").trophy.spriteName);
		Assert.NotNull(Find("NewRecord"));
		Assert.Equal(3, PlayerPrefs.GetInt("NormalAward 1"));
		Assert.True(0 < PlayerPrefs.GetInt("NormalLap Time 1"));
		Assert.Equal(1, PlayerPrefs.GetInt("NormalClearStage"));
		// 12500 + 800 prize = 13300. That reaches the 13000 the garage asks for car 1, hence
		// CanBuyCar.
		Assert.Equal(13300, GameController.instance.GetGameCoin());
		Assert.Equal("800", Label("Prize"));
		Assert.Equal("1", Label("Rank"));
		Assert.Equal("3", Label("TrophyCount"));
		Assert.Equal("3", Label("BestCount"));
		Assert.NotNull(Find("CanBuyCar"));
		Assert.True(Get<AudioSource>("Success").isPlaying);
	}

	[Fact]
	public void AwardFollowsLivesAndTheLapRecordNeedsAFasterClear()
	{
		StartStage();
		Run("hit Wall Body", "hit Wall Body");
		Park("Zone1");
		Park("Zone2");
		// The award equals the lives left: with one life left this is bronze (1), and the later
		// run with two left gives silver (2).
		Assert.NotNull(Find("TitleBronze"));
		Assert.Equal(1, PlayerPrefs.GetInt("NormalAward 1"));
		int lap = PlayerPrefs.GetInt("NormalLap Time 1");

		// The result menu button returns to the stage list, and tapping 1 starts the same stage
		// again.
		Run("tap 47_GameSuccessMenu", "wait 0.1", "tap 1");
		// The extra 2 s wait makes this clear slower, so the first lap time stays saved and no new
		// record shows.
		Run("wait 0.1", "tap GamePlayReadySkip", "wait 3.2", "hit Wall Body", "wait 2");
		Park("Zone1");
		Park("Zone2");
		Assert.NotNull(Find("TitleSilver"));
		Assert.Null(Find("NewRecord"));
		Assert.Equal(2, PlayerPrefs.GetInt("NormalAward 1"));
		Assert.Equal(lap, PlayerPrefs.GetInt("NormalLap Time 1"));
	}

	[Fact]
	public void TimeAttackCountsDownAdvancesAndPaysClearedStagesAtTimeOver()
	{
		StartStage("ThemeTimeAttack");
		Run("wait 1");
		Assert.Equal("STEP", Label("TopBarStage"));
		// Time attack counts down, so one second into play the clock reads 8 and some hundredths.
		Assert.StartsWith("00:00:08:", Label("GameTime"));
		Park("Zone1");
		// Clearing stage 1 saves step 1 and loads stage 2 straight away.
		string output = Output("enter Zone2 ParkingFL", "enter Zone2 ParkingFR", "enter Zone2 ParkingRL", "enter Zone2 ParkingRR", "wait 0.5");
		Assert.Equal(1, PlayerPrefs.GetInt("TimeAttackStep"));
		Assert.Equal("stage2", Application.loadedLevelName);
		// 10.5 s on stage 2 runs the clock out. The time-attack result replaces the normal board,
		// paying 800 for the one cleared step (12500 + 800 = 13300).
		Run("wait 0.1", "tap GamePlayReadySkip", "wait 3.2", "wait 10.5");
		Assert.NotNull(Find("TimeAttackResult"));
		Assert.Null(Find("ResultBoard"));
		Assert.Equal("TIME OVER", Label("TATitle"));
		Assert.Equal("1", Label("TAStep"));
		Assert.Equal("800", Label("TAPrize"));
		Assert.Equal("1", Label("TABestStep"));
		Assert.Equal(13300, GameController.instance.GetGameCoin());

		// Retrying starts from stage 1. Six clears in a row reach stage 7, whose stage object is
		// then active.
		Run("tap TimeAttackRetry");
		for(int step = 1; step <= 6; ++step)
		{
			Run("wait 0.1", "tap GamePlayReadySkip", "wait 3.2");
			Park("Zone1");
			Park("Zone2");
		}
		Assert.Equal("stage7", Application.loadedLevelName);
		Run("wait 0.1");
		Assert.True(Child("StageObjectManager", "7").activeSelf);
	}

	[Fact]
	public void ResultAndPauseButtonsLeadOn()
	{
		StartStage();
		Park("Zone1");
		Park("Zone2");
		Run("tap 46_GameSuccessNext", "wait 0.1");
		Assert.Equal("stage2", Application.loadedLevelName);
		// Next loads the following stage and moves currStage with it.
		Assert.Equal(2, GameController.currStage);
		Run("tap GamePlayReadySkip", "wait 3.2", "tap 29_GamePlayPause", "tap 39_GamePauseRetry", "wait 0.1");
		// Retrying from pause puts timeScale back to 1 and the stage back in READY.
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(MainGUI.GUIMode.READY, Mode);
		Run("tap GamePlayReadySkip", "wait 3.2", "hit Wall Body", "hit Wall Body", "hit Wall Body", "tap 58_GameFailRetry", "wait 0.1");
		// Retrying after a failure restores all three lives.
		Assert.Equal(3, GameController.instance.lifeCount);
		Run("tap GamePlayReadySkip", "wait 3.2", "hit Wall Body", "hit Wall Body", "hit Wall Body", "tap ResultGarage", "wait 0.1");
		Assert.Equal(MainGUI.GUIMode.GARAGE, Mode);
		// Going to the garage from the result sets currStage to 0.
		Assert.Equal(0, GameController.currStage);
		Run("tap 73_GarageOK", "tap ThemeStage", "tap 1", "wait 0.1", "tap GamePlayReadySkip", "wait 3.2", "tap 29_GamePlayPause", "tap 40_GamePauseMenu", "wait 0.1");
		// The pause menu button returns to level select on the stage page.
		Assert.Equal("select_level", Application.loadedLevelName);
		Assert.Equal(MainGUI.GUIMode.STAGE, Mode);
	}

	[Fact]
	public void TimeAttackRetryStartsAgainFromStageOne()
	{
		StartStage("ThemeTimeAttack");
		Run("wait 10.5", "tap TimeAttackRetry", "wait 0.1");
		// Retrying after time over starts again from stage 1 in READY.
		Assert.Equal(1, GameController.currStage);
		Assert.Equal("stage1", Application.loadedLevelName);
		Assert.Equal(MainGUI.GUIMode.READY, Mode);
	}
}
