/*
 * Drives a chase into a crash through Play command scripts, then checks the results. The tests
 * cover the car losing control, the delayed try-again screen with its figures and saved coin
 * total, the buttons on that screen, and the rate and share popups that replace it on some
 * crashes.
 */
using UnityEngine;
using Xunit;

public class CrashTests
{
	/// <summary>
	/// The first test shows Tryagain_Holder still absent about 1.8 s after a crash and present by
	/// about 2.1 s, so this wait ends just after the screen appears.
	/// </summary>
	static string Crash() { return Play.Run("send Player crashpageshow\nwait 2.1"); }

	[Fact]
	public void LeavingTheRoadStopsTheCarAndTheTryAgainScreenShowsTheRunsFigures()
	{
		var car = ChaseTests.Chase();
		// Later totals expect 10 coins on top of the time bonus.
		Play.Run("touch Coinss\nwait 2");
		var p = Play.Hero.transform.position;
		// Drops the hero below the road while keeping its x and z; the crash registers on the next
		// 0.1 s step, not this one.
		Play.Run(string.Format("move Player {0} -0.9 {1}\nwait 0.1", p.x, p.z));
		Assert.True(car.controls);
		Play.Run("wait 0.1");
		Assert.False(car.controls);
		Assert.Equal("playerCrashed", Play.Hero.name);
		Assert.Equal(0, Play.Hero.GetComponent<Rigidbody>().velocity.x);
		Play.Run("wait 1.7");
		Assert.Null(Play.Find("Tryagain_Holder"));
		Assert.Contains("level fail ad requested", Play.Run("wait 0.3"));
		Assert.NotNull(Play.Find("Tryagain_Holder"));
		Assert.Null(Play.Find("NewPlayareabtns"));
		// Elapsed time from the camfollow display; for example, 1 min 5 s gives 65, so the bonus
		// reads $130 and the saved total is 140.
		int seconds = camfollow.displayMinutes * 60 + camfollow.displaySeconds;
		Assert.Equal("Criminals Caught  : 0", Play.Get<GUIText>("ScoreeText").text);
		Assert.Equal("Total Distance      : " + car.LevelDistance + " km  ", Play.Get<GUIText>("TotalDistanceText").text);
		Assert.Equal("Close OverTakes      : 0", Play.Get<GUIText>("OvertakesText").text);
		Assert.Equal("Time Bonus               : $" + 2 * seconds, Play.Get<GUIText>("TryagainTimeBonusText").text);
		Assert.Equal(2 * seconds + 10, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		Play.Run("wait 2");
		// The money figure counts up, so only its shape is checked here and the final value about
		// 1.1 s later.
		Assert.Matches(@"^Total Money \$\d+$", Play.Get<GUIText>("LevelScore").text);
		Play.Run("wait 1.1");
		Assert.Equal("Total Money $" + (2 * seconds + 10), Play.Get<GUIText>("LevelScore").text);
	}

	[Fact]
	public void TheCrashPageWaitsWhileBoosting()
	{
		var car = ChaseTests.Chase();
		// While boosting, crashpageshow leaves controls on; once the boost is over, the same
		// message takes effect.
		Play.Run("touch Boosterr\nsend Player crashpageshow\nwait 0.1");
		Assert.True(car.controls);
		Play.Run("wait 4.5\nsend Player crashpageshow\nwait 0.1");
		Assert.False(car.controls);
	}

	[Fact]
	public void TryAgainButtonsRestartGoHomeOpenMoreGamesAndShare()
	{
		ChaseTests.Chase();
		Crash();
		Assert.Contains("sharing is not available here", Play.Run("click facebooks"));
		Assert.Contains("OpenURL: market://search?q=pub:Example+Games", Play.Run("click Achiev_gui"));
		// Restarting passes through the loading scene for under 0.05 s.
		Play.Run("click chaseagain_gui");
		Assert.Equal("loading", Host.SceneName);
		Play.Run("wait 0.05");
		Assert.Equal("MainGame", Host.SceneName);
		Play.Run("wait 6.5\nclick chase_gui");
		Crash();
		Play.Run("click home_gui\nwait 0.05");
		Assert.Equal("Menu", Host.SceneName);
	}

	[Fact]
	public void EveryFifthCrashAsksForARatingAndEveryTenthForAShareAndTheirButtonsShowTryAgain()
	{
		string[] buttons = { "rateMeBtn", "shareCloseBtn", "rateMeCloseBtn", "shareBtn" };
		ChaseTests.Chase();
		for (int crash = 1; crash <= 20; crash++)
		{
			Crash();
			// Rate on crashes 5 and 15, share on 10 and 20, try-again on the rest.
			bool rate = crash % 5 == 0 && crash % 10 != 0, share = crash % 10 == 0;
			Assert.Equal(rate, Play.Find("RateMePopUp") != null);
			Assert.Equal(share, Play.Find("SharePopUp") != null);
			Assert.Equal(!rate && !share, Play.Find("Tryagain_Holder") != null);
			if (rate || share)
			{
				// crash/5-1 picks one button per popup crash: 5→rateMeBtn, 10→shareCloseBtn,
				// 15→rateMeCloseBtn, 20→shareBtn, so every button is tried once.
				Play.Run("click " + buttons[crash / 5 - 1]);
				Assert.Null(Play.Find(rate ? "RateMePopUp" : "SharePopUp"));
				Assert.NotNull(Play.Find("Tryagain_Holder"));
			}
			Play.Run("click chaseagain_gui\nwait 6.6\nclick chase_gui");
		}
	}
}
