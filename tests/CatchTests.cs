/*
 * Tests that start a chase with ChaseTests.Chase, ram the thief with Catch and then check the
 * game's state after the catch. That state covers the stopped thief, the saved LevelCount, the
 * share and rate popups for the configured levels, the timing of the level-complete ad, the result
 * texts and coin total, a second thief after chase again, and the way back to the Menu scene.
 * Catch loops on the static carControlls.TheifDied, so it counts on each new chase having cleared
 * that flag.
 */
using UnityEngine;
using Xunit;

public class CatchTests
{
	/// <summary>Rams the thief until he is caught; returns the number of rams.</summary>
	public static int Catch(string theif)
	{
		// The loop stops at 200 rams, so a thief who never dies fails the count assertions instead
		// of hanging the test. If TheifDied is already true on entry, the result is 0.
		int rams = 0;
		while (!carControlls.TheifDied && rams < 200) { Play.Run("hit " + theif); rams++; }
		return rams;
	}

	[Fact]
	public void RammingTheThiefCatchesHimAndOpensTheListedPopupsAndTheAd()
	{
		ChaseTests.Chase();
		// The config lines put level 1 in the share list with its text, and levels 1 and 3 in the
		// rate list. The last line is the first ram, which is why the next count is 1 + Catch.
		Play.Run("config share 1 Tell your friends\nconfig rate 1,3\nhit Theif0");
		Assert.Equal(0.496f, Play.Find("Health1").transform.localScale.z, 4);
		Assert.False(carControlls.TheifDied);
		Assert.Equal(125, 1 + Catch("Theif0"));
		Assert.False(Play.Get<EnemyAi>("Theif0").enabled);
		// LevelCount is 1 here, which is in both configured lists, so both popups are expected
		// below.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelCount"));
		Play.Run("wait 0.1");
		Assert.NotNull(Play.Find("policentheif0"));
		Assert.True(Play.Get<KillingThief>("Theif0").enabled);
		// The share popup is up 1.05 s after the catch. The rate popup only comes in the next 0.25
		// s, so the two are staggered.
		Play.Run("wait 0.95");
		Assert.NotNull(Play.Find("SharePopUp"));
		Assert.Contains("SharePopUpText: Tell your friends", Play.Run("show"));
		Assert.Null(Play.Find("RateMePopUp"));
		Play.Run("wait 0.25");
		Assert.NotNull(Play.Find("RateMePopUp"));
		Assert.DoesNotContain("level complete ad", Play.Run("wait 2.6"));
		Assert.Contains("level complete ad requested", Play.Run("wait 0.2"));

		ChaseTests.Chase();
		// The rate key is set after Chase has loaded the scene. Share now lists only level 2 and
		// rate is marked done, so neither popup may open.
		PlayerPrefs.SetString(gameEnum.rate, "true");
		Play.Run("config share 2\nconfig rate 1");
		Catch("Theif0");
		Play.Run("wait 2");
		Assert.Null(Play.Find("SharePopUp"));
		Assert.Null(Play.Find("RateMePopUp"));
	}

	[Fact]
	public void ResultsShowTheRewardTimeBonusCoinsAndTheSavedTotal()
	{
		var car = ChaseTests.Chase();
		// Touching Coinss earns the 10 coins that show as Coins Earned below.
		Play.Run("touch Coinss\nwait 1.5");
		Catch("Theif0");
		// KilledTheifs stays 0 at 1.9 s after the catch and becomes 1 by 2.1 s, when the results
		// appear.
		Play.Run("wait 1.9");
		Assert.Equal(0, HighwayMenu.KilledTheifs);
		Play.Run("wait 0.2");
		Assert.Equal(1, HighwayMenu.KilledTheifs);
		Assert.Equal("Reward           $5000", Play.Get<GUIText>("RewardText").text);
		Assert.Equal("Time Bonus       $40", Play.Get<GUIText>("TimeBonusText").text);
		Assert.Equal("Coins Earned     $10", Play.Get<GUIText>("CoinCollectionText").text);
		// 5000 reward + 40 time bonus + 10 coins = 5050, the saved total.
		Assert.Equal(5050, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		Play.Run("wait 1");
		// One second in, the shown total is still counting up, strictly between 0 and 5050. Two
		// seconds later it has reached the saved value.
		Assert.InRange(int.Parse(Play.Get<GUIText>("TotalCoinsText").text.Split('$')[1]), 1, 5049);
		Play.Run("wait 2");
		Assert.Equal("Total            $5050", Play.Get<GUIText>("TotalCoinsText").text);
	}

	[Fact]
	public void ChaseAgainBringsTheNextThiefWithHisBriefingAndResults()
	{
		ChaseTests.Chase();
		Catch("Theif0");
		// The first chase_gui click, on the results, still leaves the thief marked dead. The
		// second click, 1.5 s later, starts the next chase and clears the flag.
		Play.Run("wait 2.5\nclick chase_gui");
		Assert.True(carControlls.TheifDied);
		Play.Run("wait 1.5\nclick chase_gui");
		Assert.False(carControlls.TheifDied);
		Assert.True(carControlls.mee.enabled);
		Assert.NotNull(Play.Find("NewPlayareabtns"));
		Assert.Null(Play.Find("Theif0"));
		// The next thief is absent 4.9 s after that and present by 5.1 s.
		Play.Run("wait 4.9");
		Assert.Null(Play.Find("Theif1"));
		Play.Run("wait 0.2");
		Assert.Equal(1, AllPaths.rrc);
		Assert.InRange(Play.Find("Theif1").transform.position.x - Play.Hero.transform.position.x, 50, 70);
		Assert.True(camfollow.AssigingTask);
		Assert.Equal("$10000", Play.Get<GUIText>("RewardTextBox").text);
		// With the stub's fixed 1280-pixel screen this is 1280 / 50 = 25 in integer division.
		Assert.Equal(Screen.width / 50, Play.Get<GUIText>("AgentText").fontSize);
		Play.Run("wait 2.5\nclick chase_gui\nwait 1");
		// The second thief takes the same 125 rams as the first, and pays double the reward.
		Assert.Equal(125, Catch("Theif1"));
		Play.Run("wait 2.1");
		Assert.Equal(2, HighwayMenu.KilledTheifs);
		Assert.Equal("Reward           $10000", Play.Get<GUIText>("RewardText").text);
		Play.Run("wait 2.5\nclick store_gui\nwait 0.1");
		Assert.Equal("Menu", Host.SceneName);
		Assert.True(HighwayMenu.callstore);
		Assert.Same(HighwayMenu.mee.cam4a, HighwayMenu.mee.CamRef);
	}
}
