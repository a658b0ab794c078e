/*
 * Checks that after the intro the menu rests on the upgrade page with play enabled, and that play
 * leads through loading into MainGame with car 0.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void IntroEndsOnTheCarPageAndPlayLeadsThroughLoadingIntoMainGame()
	{
		Play.Start();
		Play.Run("wait 18");
		Assert.Equal("UpgradePage", HighwayMenu.mee.pageIs);
		Assert.True(Play.Get<GUITexture>("play_gui").enabled);
		Play.Run("click play_gui\nwait 0.51");
		Assert.Equal("loading", Host.SceneName);
		Play.Run("wait 0.05");
		Assert.Equal("MainGame", Host.SceneName);
		Assert.Equal("HeroCar0(Clone)", Play.Hero.name);
	}
}
