/*
 * Tests that drive the MainGame and Menu scenes with Play's scripted commands: help on a first
 * play, the intro ride and briefing, steering and speeds, the clock, traffic and crashes, near
 * misses, pickups, the booster and pause. Frames run at 60 per scripted second, and many checks
 * read static fields of the game's classes. Chase is shared with CatchTests.
 */
using UnityEngine;
using Xunit;

public class ChaseTests
{
	/// <summary>MainGame after a first play, so the help is skipped: the intro ride, the briefing, then chase_gui.</summary>
	public static carControlls Chase()
	{
		Play.Start("MainGame", Play.Prefs("Noofplays\ti\t1"));
		// 6.5 s covers the intro ride and the briefing, and clicking chase_gui starts the drive.
		// The returned car is the new scene's carControlls.mee.
		Play.Run("wait 6.5\nclick chase_gui");
		return carControlls.mee;
	}

	static Vector3 Velocity { get { return Play.Hero.GetComponent<Rigidbody>().velocity; } }

	[Fact]
	public void FirstPlayShowsTheHelpThenStartsTrafficRideAndMission()
	{
		// With no Noofplays key this counts as a first play, so the help is shown.
		Play.Start("MainGame");
		Play.Run("wait 1.6");
		Assert.Equal(0.2f, Play.Find("help").transform.position.x, 2);
		Assert.True(camfollow.InHelp);
		// Traffic starts between 13.4 s and 13.6 s, once the help is over.
		Play.Run("wait 11.8");
		Assert.False(enemycars.mee.runOnce);
		Play.Run("wait 0.2");
		Assert.True(enemycars.mee.runOnce);
		Assert.True(wpobstacle.mee.enabled);
		Assert.True(camfollow.AssigingTask);
		Assert.Null(Play.Find("HelpHolder"));

		Play.Start("MainGame", Play.Prefs("Noofplays\ti\t1"));
		// With Noofplays set, everything the help delayed is already running after 0.02 s.
		Play.Run("wait 0.02");
		Assert.False(camfollow.InHelp);
		Assert.True(enemycars.mee.runOnce && wpobstacle.mee.enabled && camfollow.AssigingTask);
	}

	[Fact]
	public void IntroRideEndsInTheBriefingAndChaseStartsDriving()
	{
		Play.Start("MainGame", Play.Prefs("Noofplays\ti\t1"));
		Play.Run("wait 4.5");
		Assert.False(wpobstacle.mee.enabled);
		Assert.True(camfollow.mee.enabled);
		Assert.False(camfollow.gameInintro);
		Play.Run("wait 2");
		Assert.Equal("$5000", Play.Get<GUIText>("RewardTextBox").text);
		Assert.Equal(0.297f, Play.Find("wanted_gui").transform.position.x, 3);
		// The hero has not moved during the briefing; it only starts driving after chase_gui.
		Assert.Equal(0f, Play.Hero.transform.position.x);
		Play.Run("click chase_gui\nwait 1");
		Assert.False(camfollow.AssigingTask);
		Assert.NotNull(Play.Find("NewPlayareabtns"));
		Assert.True(carControlls.mee.enabled);
		Assert.True(Play.Hero.transform.position.x > 15);
	}

	[Fact]
	public void StoreOnTheBriefingLeavesThroughLoadingForTheMenuCarPage()
	{
		// The preferences mark car2 as owned and give 150000 coins. The clicks below step the car
		// selection back twice before play.
		Play.Start("Menu", Play.Prefs("Noofplays\ti\t1", "car2\ts\ttrue", "TotalCoins\ti\t150000"));
		Play.Run("wait 17\nclick prevarrow\nwait 2.5\nclick prevarrow\nwait 2.5\nclick play_gui\nwait 7\nclick store_gui\nwait 0.02");
		// Store first passes through the loading scene, which gives way to Menu within 0.1 s.
		Assert.Equal("loading", Host.SceneName);
		Play.Run("wait 0.1");
		Assert.Equal("Menu", Host.SceneName);
		Assert.Same(HighwayMenu.mee.cam4a, HighwayMenu.mee.CamRef);
		// Assert.False on a GameObject uses its bool conversion, so this passes when the object is
		// absent.
		Assert.False(Play.Find("highwaytitle"));
		string shown = Play.Run("wait 4\nshow\nclick buyCar_gui");
		Assert.Contains("play_gui", shown);
		// buyCar_gui is not shown, and clicking it anyway must leave the coins at 150000.
		Assert.DoesNotContain("buyCar_gui", shown);
		Assert.Equal(150000, PlayerPrefs.GetInt(gameEnum.TotalCoins));
	}

	[Fact]
	public void ArrowsSteerWithinTheRoadAndSpeedFollowsAccelerateBrakeAndCoast()
	{
		var car = Chase();
		Play.Run("key LeftArrow 2");
		Assert.InRange(Play.Hero.transform.position.z, 5f, 5.2f);
		// Right is held longer than left, yet the car ends at about the mirrored distance. At one
		// steady rate, 2 s reaching about 5.1 would make 3 s back end near -2.5, so this range
		// checks that z stops at the road's edge.
		Play.Run("key RightArrow 3");
		Assert.InRange(Play.Hero.transform.position.z, -5.3f, -5.1f);
		// Holding up for 9 s reaches highwayspeed and slows the traffic to 12.
		Play.Run("key UpArrow 9");
		Assert.Equal(car.highwayspeed, carControlls.speed);
		Assert.Equal(12, carControlls.EnemyCarSpeed);
		Play.Run("hold accelerate_btn 0.5\nkey DownArrow 2");
		// Braking for 2 s brings speed to 5. One second of coasting returns it to normalSpeed,
		// with the traffic at 30.
		Assert.Equal(5, carControlls.speed);
		Play.Run("wait 1");
		Assert.Equal(car.normalSpeed, carControlls.speed);
		Assert.Equal(30, carControlls.EnemyCarSpeed);
		Assert.Matches(@"^\d+(\.\d)?kms$", Play.Get<GUIText>("oboxx").text);
		Assert.Equal("$0", Play.Get<GUIText>("oboxx2").text);
		Assert.Equal("00:24", Play.Get<GUIText>("Timer_text").text);
	}

	[Fact]
	public void AtFortySecondsOnTheClockTopSpeedRisesAndTrafficComesSooner()
	{
		var car = Chase();
		// At 33 s top speed is still highwayspeed. By 34.2 s the clock shows 00:40 and it is 10
		// higher.
		Play.Run("wait 33");
		Assert.Equal(car.highwayspeed, carControlls.boostSpeed);
		Play.Run("wait 1.2");
		Assert.Equal("00:40", Play.Get<GUIText>("Timer_text").text);
		Assert.Equal(car.highwayspeed + 10, carControlls.boostSpeed);
		Assert.Equal(1.9f, enemycars.mee.timeIntrevalOnAccArj, 3);
		// Two seconds later the raise is still exactly 10, so it happens once and does not repeat.
		Play.Run("wait 2");
		Assert.Equal(car.highwayspeed + 10, carControlls.boostSpeed);
	}

	[Fact]
	public void TrafficComesAheadAtItsIntervalAndHitsWearTheBarDownToACrash()
	{
		var car = Chase();
		var traffic = GameObject.FindGameObjectWithTag("enemycars");
		// The first tagged traffic car is moving after 0.1 s, at EnemyCarSpeed along x.
		Play.Run("wait 0.1");
		Assert.True(traffic.GetComponent<enemycarMovement>().enabled);
		Assert.Equal(carControlls.EnemyCarSpeed, traffic.GetComponent<Rigidbody>().velocity.x);
		Play.Run("wait 2");
		var next = enemycars.mee.cars[3];
		Assert.True(next.activeInHierarchy);
		// After 2 s, cars[3] is active 60 to 80 units ahead of the hero.
		Assert.InRange(next.transform.position.x - Play.Hero.transform.position.x, 60, 80);
		Play.Run("hit enemycar3");
		Assert.Equal(0.4f, car.HealthBar_go.transform.localScale.z, 4);
		// The rammed car is pushed ahead at 120.
		Assert.Equal(120, next.GetComponent<Rigidbody>().velocity.x);
		// After the hit the car blinks: it is off at 0.25 s, on at 0.35 s and off at 0.45 s, with
		// its collider a trigger.
		Play.Run("wait 0.25");
		Assert.False(next.activeInHierarchy);
		Assert.True(next.GetComponent<Collider>().isTrigger);
		Play.Run("wait 0.1");
		Assert.True(next.activeInHierarchy);
		Play.Run("wait 0.1");
		Assert.False(next.activeInHierarchy);
		// About 12 s after the hit the car is back as moving, solid traffic.
		Play.Run("wait 11.5");
		Assert.True(next.activeInHierarchy && next.GetComponent<enemycarMovement>().enabled);
		Assert.False(next.GetComponent<Collider>().isTrigger);
		// Four more rams 0.5 s apart bring the engine smoke but keep control. One further ram
		// after a 2 s gap crashes the car and renames the hero.
		for (int i = 0; i < 4; i++) Play.Run("hit enemycars\nwait 0.5");
		Assert.True(car.EngineSmoke.activeInHierarchy);
		Assert.True(car.controls);
		Play.Run("wait 2\nhit enemycars\nwait 0.1");
		Assert.False(car.controls);
		Assert.Equal("playerCrashed", Play.Hero.name);
	}

	[Fact]
	public void NearMissesScoreByDistanceMeasuredAFractionOfASecondLater()
	{
		var car = Chase();
		var hero = Play.Hero.transform.position;
		var traffic = enemycars.mee.cars[0];
		// A car is placed 3 ahead at z 3.5 and touched. It scores nothing at 0.2 s and 250 by 0.3
		// s, so the distance is measured that long after the touch.
		Play.Run(string.Format("move enemycar0 {0} 0 3.5\ntouch enemycar0\nwait 0.2", hero.x + 3));
		Assert.Equal(0, car.levelScore);
		Play.Run("wait 0.1");
		Assert.Equal(250, car.levelScore);
		Play.Run("wait 0.45");
		Assert.InRange(Play.Find("a250").transform.position.y, 0.2f, 0.5f);
		Assert.Contains("a250", Play.Run("show"));
		// The hero keeps moving, so its position is read again before each placement.
		hero = Play.Hero.transform.position;
		Play.Run(string.Format("move enemycar0 {0} 0 3.5\ntouch enemycar0\nwait 0.3", hero.x + 8));
		// A car placed 8 ahead adds 100. One placed 20 ahead adds nothing, leaving two close
		// overtakes.
		Assert.Equal(350, car.levelScore);
		hero = Play.Hero.transform.position;
		Play.Run(string.Format("move enemycar0 {0} 0 3.5\ntouch enemycar0\nwait 0.3", hero.x + 20));
		Assert.Equal(350, car.levelScore);
		Assert.Equal(2, car.CloseOverTakes);
	}

	[Fact]
	public void PickupsPayCoinsAddTimeAndBoostThroughTheTraffic()
	{
		var car = Chase();
		// The coin pays 10 and the timer pickup sets the countdown to 20.
		Play.Run("touch Coinss\ntouch Timerr");
		Assert.Equal(10, car.levelScore);
		Assert.Equal(20, camfollow.countDownSeconds);
		Assert.Null(Play.Find("Coin"));
		// The coin pickup is gone and is back within 2.3 s.
		Play.Run("wait 2.3");
		Assert.NotNull(Play.Find("Coin"));
		Play.Run("hit enemycars\ntouch Boosterr");
		Assert.Equal(0.5f, car.HealthBar_go.transform.localScale.z);
		Assert.True(carControlls.BoosterIs && camfollow.BoosterGui.enabled && car.boostereffect.activeInHierarchy);
		// The booster pickup is moved to y -29.5 while it is used.
		Assert.Equal(-29.5f, Play.Find("Booster").transform.position.y);
		// During the boost the car's layers ignore the traffic's, so a ram makes no contact.
		Assert.Contains("no contact", Play.Run("hit enemycars"));
		Play.Run("wait 2.02");
		// The pickup returns at 2.02 s, while the boost still runs. The boost ends by 4.52 s, when
		// layers 8 and 9 collide again.
		Assert.Equal(0.5f, Play.Find("Booster").transform.position.y);
		Assert.True(carControlls.BoosterIs);
		Play.Run("wait 2.5");
		Assert.False(carControlls.BoosterIs);
		Assert.False(Physics.GetIgnoreLayerCollision(8, 9));
		Assert.Equal("", Play.Run("hit enemycars"));
	}

	[Fact]
	public void TheBoosterButtonDrivesAtEightyWhileTheBarLasts()
	{
		var car = Chase();
		// Ten seconds of driving fill the booster bar past 40.
		Play.Run("wait 10");
		float full = camfollow.mee.Booster_Bar.pixelInset.height;
		Assert.True(full > 40);
		Play.Run("hold booster_btn 0.2");
		Assert.Equal(80, Velocity.x);
		// Holding for 0.2 s is 0.2 × 60 = 12 frames, each taking 1.8 off the bar.
		Assert.Equal(full - 12 * 1.8f, camfollow.mee.Booster_Bar.pixelInset.height, 2);
		// A further second of holding drains the bar to at most 5. The touch booster then switches
		// off and speed drops back to about normalSpeed.
		Play.Run("hold booster_btn 1");
		Assert.False(multitouch.TouchBoosterEnable);
		Assert.InRange(Velocity.x, car.normalSpeed, car.normalSpeed + 1);
		float empty = camfollow.mee.Booster_Bar.pixelInset.height;
		Assert.True(empty <= 5);
		Play.Run("wait 1");
		// Refilling for 1 s is 60 frames at 0.08 each, so 4.8 is added.
		Assert.Equal(empty + 60 * 0.08f, camfollow.mee.Booster_Bar.pixelInset.height, 1);
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsResumeOrLeave()
	{
		Chase();
		Play.Run("click pausegui");
		float x = Play.Hero.transform.position.x;
		// While paused the time scale is 0, so the hero does not move and the pause board replaces
		// the driving buttons.
		Play.Run("wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(x, Play.Hero.transform.position.x);
		Assert.NotNull(Play.Find("PAUSE_board"));
		Assert.Null(Play.Find("NewPlayareabtns"));
		Play.Run("click closebtn\nwait 0.5");
		Assert.False(carControlls.Ispause);
		Assert.NotNull(Play.Find("NewPlayareabtns"));
		Assert.True(Play.Hero.transform.position.x > x);
		// A booster is picked up just before try again. The restart goes through loading and puts
		// the time scale back to 1.
		Play.Run("touch Boosterr\nclick pausegui\nclick pausetryagain");
		Assert.Equal("loading", Host.SceneName);
		Play.Run("wait 0.05");
		Assert.Equal("MainGame", Host.SceneName);
		Assert.Equal(1, Time.timeScale);
		Play.Run("wait 6.5\nclick chase_gui\nwait 4\nhit enemycars");
		// The ram lands and wears the bar to 0.4, so the booster picked up before the restart no
		// longer shields the car.
		Assert.Equal(0.4f, carControlls.mee.HealthBar_go.transform.localScale.z, 4);
		Play.Run("click pausegui\nclick pausehome\nwait 0.05");
		Assert.Equal("Menu", Host.SceneName);
	}
}
