/*
 * Starts the Menu scene, sometimes from a prefs file, and drives it with Play command scripts. The
 * tests check saved coins and cars, the intro camera sequence, car stepping and buying, page
 * switching, the free-coins and buy-coins panels, billing and sign-in requests, and the offline
 * partner-game fallback. Most tests first wait 17 s so the intro has finished.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static HighwayMenu Menu { get { return HighwayMenu.mee; } }
	/// <summary>
	/// Whether the named GUITexture is enabled, which is how buttons are shown or hidden here.
	/// </summary>
	static bool Shown(string name) { return Play.Get<GUITexture>(name).enabled; }

	[Fact]
	public void StartShowsSavedCoinsAndCarsAsksForTheMenuAdAndRunsTheIntro()
	{
		// A "car3" string of "true" marks slot 3 as bought, which shows as 1 in CarsBuyed while
		// unbought slots stay 0.
		Play.Start("Menu", Play.Prefs("TotalCoins\ti\t1234", "car3\ts\ttrue"));
		Assert.Contains("menu ad requested", Play.Run("wait 0.1"));
		Assert.Equal("$1234", Play.Get<GUIText>("AvailableMoney_txt").text);
		Assert.Equal(1, HighwayMenu.CarsBuyed[3]);
		Assert.Equal(0, HighwayMenu.CarsBuyed[2]);
		// The intro moves the camera from cam2a to cam3a to cam4a at about 6, 11 and 13 s, ending
		// on car 0 with play available.
		Play.Run("wait 6");
		Assert.Same(Menu.cam2a, Menu.CamRef);
		Play.Run("wait 5");
		Assert.Same(Menu.cam3a, Menu.CamRef);
		Play.Run("wait 2");
		Assert.Same(Menu.cam4a, Menu.CamRef);
		Assert.Equal(0, HighwayMenu.PoliceCarNumber);
		Assert.True(Shown("play_gui"));
		Assert.False(Shown("buyCar_gui"));
	}

	[Fact]
	public void ArrowsStepTheCarsShowPricesStopAtTheEndsAndIgnoreTapsDuringASwap()
	{
		Play.Start();
		// Car 0 is the lower end, so next does nothing.
		Play.Run("wait 17\nclick nextarrow");
		Assert.Equal(0, HighwayMenu.PoliceCarNumber);
		// The second tap lands during the swap and is ignored, so only one step is taken.
		Play.Run("click prevarrow\nclick prevarrow");
		Assert.Equal(1, HighwayMenu.PoliceCarNumber);
		Assert.False(Shown("play_gui"));
		Assert.NotNull(Play.Find("PoliceCar1"));
		Play.Run("wait 2.5\nclick nextarrow\nwait 2.5");
		Assert.Equal(0, HighwayMenu.PoliceCarNumber);
		Assert.True(Shown("play_gui"));
		Assert.False(Shown("buyCar_gui"));
		Play.Run("click nextarrow\nwait 2.5");
		Assert.Equal(0, HighwayMenu.PoliceCarNumber);
		// Six steps reach car 6 and the seventh is ignored at that end.
		for (int i = 0; i < 7; i++) Play.Run("click prevarrow\nwait 2.5");
		Assert.Equal(6, HighwayMenu.PoliceCarNumber);
		Assert.Equal("$350000", Play.Get<GUIText>("carCost_txt").text);
		Assert.True(Shown("buyCar_gui"));
	}

	[Fact]
	public void BuyingTakesThePriceOnlyWithEnoughCoinsAndIsKeptAcrossARestart()
	{
		string prefs = Play.Prefs("TotalCoins\ti\t120000");
		Play.Start("Menu", prefs);
		// Car 3 costs more than the 120000 coins, so buying leaves money and the buy button
		// unchanged.
		Play.Run("wait 17\nclick prevarrow\nwait 2.5\nclick prevarrow\nwait 2.5\nclick prevarrow\nwait 2.5\nclick buyCar_gui");
		Assert.Equal(3, HighwayMenu.PoliceCarNumber);
		Assert.Equal("$120000", Play.Get<GUIText>("AvailableMoney_txt").text);
		Assert.True(Shown("buyCar_gui"));
		// Car 2 succeeds: 120000 − 20000 means it costs 100000, and play replaces buy.
		Play.Run("click nextarrow\nwait 2.5\nclick buyCar_gui");
		Assert.Equal("$20000", Play.Get<GUIText>("AvailableMoney_txt").text);
		Assert.True(Shown("play_gui"));
		Assert.False(Shown("buyCar_gui"));
		// Restarting from the same prefs file shows the coins and car 2 were written back to it.
		Host.Quit();
		Play.Start("Menu", prefs);
		Play.Run("wait 0.1");
		Assert.Equal("$20000", Play.Get<GUIText>("AvailableMoney_txt").text);
		Assert.Equal(1, HighwayMenu.CarsBuyed[2]);
		Assert.Equal(0, HighwayMenu.CarsBuyed[3]);
	}

	[Fact]
	public void SettingsAndUpgradeSwitchPagesAndIgnoreTapsForAFractionOfASecond()
	{
		Play.Start();
		Play.Run("wait 17\nclick settings_btn");
		Assert.Same(Menu.cam6a, Menu.CamRef);
		Assert.Equal("SettingsPage", Menu.pageIs);
		// A tap right after switching pages is ignored; 0.8 s later it works.
		Play.Run("click upgrade_btn");
		Assert.Same(Menu.cam6a, Menu.CamRef);
		Play.Run("wait 0.8\nclick upgrade_btn");
		Assert.Same(Menu.cam4a, Menu.CamRef);
		Assert.Equal("UpgradePage", Menu.pageIs);
	}

	[Fact]
	public void FreeCoinsPanelPaysEachRewardOnceAndCloses()
	{
		Play.Start();
		// like_free is tapped twice; the totals below show it still pays only once.
		string opened = Play.Run("wait 17\nclick freecoins_gui\nwait 0.6\nclick like_free\nclick like_free\nclick share_free\nclick download_free");
		Assert.Contains("OpenURL: https://www.facebook.com/examplegames", opened);
		Assert.Contains("OpenURL: market://details?id=com.examplegames.highway3d", opened);
		// Rewards arrive after delays: by 3.1 s the download check is shown at $2500, and by 5.1 s
		// like and share are checked at $4500.
		Play.Run("wait 3.1");
		Assert.Equal("$2500", Play.Get<GUIText>("AvailableMoney_txt").text);
		Assert.True(Shown("check_ok_download"));
		Play.Run("wait 2");
		Assert.Equal("$4500", Play.Get<GUIText>("AvailableMoney_txt").text);
		Assert.True(Shown("check_ok_like") && Shown("check_ok_share"));
		Assert.Equal(4500, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.likedFree));
		// Repeated taps after payment add nothing.
		Play.Run("click like_free\nclick share_free\nclick download_free\nwait 6");
		Assert.Equal("$4500", Play.Get<GUIText>("AvailableMoney_txt").text);
		// Home hides the checks, fades the panel to alpha 0 and brings moregamesgui back.
		Play.Run("click home_gui\nwait 1.1");
		Assert.False(Shown("check_ok_like"));
		Assert.Equal(0, Play.Get<GUITexture>("like_free").color.a);
		Assert.NotNull(Play.Find("moregamesgui"));
	}

	[Fact]
	public void BuyCoinsPanelOpensAndCloses()
	{
		Play.Start();
		Play.Run("wait 17\nclick buycoins_gui");
		Assert.Null(Play.Find("moregamesgui"));
		Play.Run("wait 1");
		Assert.Equal(1, Play.Get<GUITexture>("minipack").color.a);
		Assert.Equal(1, Play.Get<GUITexture>("home_gui").color.a);
		Assert.Equal(0, Play.Get<GUITexture>("like_free").color.a);
		// Play is ignored while this panel is open, so the scene stays Menu.
		Play.Run("click play_gui\nclick home_gui\nwait 1");
		Assert.Equal("Menu", Host.SceneName);
		Assert.Equal(0, Play.Get<GUITexture>("minipack").color.a);
		Assert.Equal(0, Play.Get<GUITexture>("home_gui").color.a);
		Assert.NotNull(Play.Find("moregamesgui"));
	}

	[Fact]
	public void UnlockAllAndAchievementsAskBillingAndAreAnsweredUnpaid()
	{
		Play.Start("Menu", Play.Prefs("TotalCoins\ti\t100"));
		string said = Play.Run("wait 17\nclick UnlockAllVehicles\nclick Achiev_gui\nwait 1");
		Assert.Contains("purchase of " + MTSInApps.Instance.allSkus[1] + " requested; billing is not available here, nothing was paid", said);
		Assert.Contains("purchase of " + MTSInApps.Instance.allSkus[0] + " requested", said);
		Assert.Equal("$100", Play.Get<GUIText>("AvailableMoney_txt").text);
		// Only the first slot stays bought, since neither request paid.
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0 }, HighwayMenu.CarsBuyed[..7]);
	}

	[Fact]
	public void FacebookConnectAsksForSignInAndItsCallbackGivesTheSecondCar()
	{
		Play.Start();
		// Car 1 shows the sign-in button in place of buy.
		Play.Run("wait 17\nclick prevarrow\nwait 2.5");
		Assert.True(Shown("FConnect"));
		Assert.False(Shown("buyCar_gui"));
		Assert.Contains("sign-in is not available here", Play.Run("click FConnect"));
		// Calls the sign-in callback directly, which unlocks car 1 and saves it.
		Play.Run("send Main Camera CheckForSecondCar");
		Assert.True(Shown("play_gui"));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.car1));
		Play.Run("click nextarrow\nwait 2.5\nclick prevarrow\nwait 2.5");
		Assert.True(Shown("play_gui"));
		Assert.False(Shown("FConnect"));
		Play.Run("click play_gui\nwait 1");
		Assert.Equal("MainGame", Host.SceneName);
		Assert.Equal("HeroCar1(Clone)", Play.Hero.name);
	}

	[Fact]
	public void WithoutANetworkTheDownloadRewardOpensTheBuiltInPartnerGame()
	{
		Play.Start();
		string said = "";
		// Up to 300 rounds of 0.1 game seconds plus 50 ms of real sleep, about 15 s at most of
		// real time, until the failed data fetch is printed.
		for (int i = 0; i < 300 && !said.Contains("devlog error getting dggame data"); i++)
		{
			said += Play.Run("wait 0.1");
			System.Threading.Thread.Sleep(50);
		}
		Assert.Contains("devlog error getting dggame data", said);
		Assert.Contains("OpenURL: market://details?id=com.examplegames.highway3d", Play.Run("wait 17\nclick freecoins_gui\nwait 0.6\nclick download_free"));
	}
}
