/*
 * Checks the main menu: the loading screen only on a first launch, the slide-in and slide-out of
 * its buttons, which store tab each button opens, the Android-bridge calls, the free-coins reward,
 * and the ads shown around the exit panel. Every test but the first starts from Game.Start; the
 * first clears Menu.bStarted itself.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	/// <summary>
	/// Prefix of the screen line logged for a call into the Android activity; a test appends the
	/// expected method call.
	/// </summary>
	const string Bridge = "> Android com.unity3d.player.UnityPlayer.currentActivity.";

	[Fact]
	public void FirstLaunchShowsLoadingThenSlidesMenuIn() {
		Menu.bStarted = false;
		Assert.Contains("  loadingObj\n", Player.Load());
		string screen = Player.Run("wait 0");
		Assert.DoesNotContain("loadingObj", screen);
		Assert.Contains("  menuObj\n    gameObj1 at -345,131.8\n", screen);
		Assert.Contains("    shareObj at 356.2,0\n", screen);
		Assert.Equal(GameState.MENU, GameR.gameState);
	}

	[Fact]
	public void LaterEntrySkipsLoadingAndOpensMapTab() {
		Game.Start();
		// Game.Start has already called Player.Load once, so this second Load takes the
		// later-entry path.
		Assert.DoesNotContain("loadingObj", Player.Load());
		string screen = Player.Run("wait 0");
		Assert.Contains("labelName \"Map\"", screen);
		Assert.DoesNotContain("menuObj", screen);
		Assert.Equal(GameState.MAP, GameR.gameState);
	}

	[Fact]
	public void HideSlidesMenuOutAndKeyAReplaysSlideIn() {
		Game.Start();
		Assert.DoesNotContain("menuObj", Player.Run("Menu PlayHideAnimation"));
		Transform menu = Menu.menuScript.menuObj.transform;
		// After the hide animation the free-coins and more buttons end at x 500.
		Assert.Equal(500f, menu.FindChild("freeCoinsObj").localPosition.x, 2);
		Assert.Equal(500f, menu.FindChild("moreObj").localPosition.x, 2);
		Assert.Contains("  menuObj\n    gameObj1 at -345,131.8\n", Player.Run("key A"));
	}

	[Theory]
	[InlineData("Play", GameState.MAP, "labelName \"Map\"")]
	[InlineData("Set", GameState.SET, "labelName \"Set\"")]
	public void PlayAndSetOpenTheirStoreTab(string button, GameState state, string title) {
		Game.Start();
		string screen = Player.Run("Menu MenuBtnResponse " + button);
		Assert.Contains(title, screen);
		Assert.DoesNotContain("menuObj", screen);
		Assert.Equal(state, GameR.gameState);
	}

	[Theory]
	[InlineData("Rate", "rateGame()")]
	[InlineData("Share", "ShareOther()")]
	[InlineData("Game1", "OpenDownload(gta.Mafia2.GrandSanAndreas)")]
	public void MenuButtonReachesAndroidBridge(string button, string call) {
		Game.Start();
		Assert.Contains(Bridge + call, Player.Run("Menu MenuBtnResponse " + button));
	}

	[Fact]
	public void FreeCoinsAddsTheReward() {
		Game.Start();
		Player.Run("Menu MenuBtnResponse FreeCoins");
		// A new game starts with 1000 coins, so the reward is added on top of that.
		Assert.Equal(1000 + UnityAds.rewardCoins, PlayerRManager.player.coins);
	}

	[Fact]
	public void ExitOpensPanelWithChartboostThenAdMobInterstitial() {
		Game.Start();
		string screen = Player.Run("Menu MenuBtnResponse Exit");
		Assert.Contains("> Chartboost interstitial shown", screen);
		Assert.Contains("  exitObj\n    rate\n    exit\n", screen);
		Assert.Equal(GameState.EXIT, GameR.gameState);
		Player.Run("Exit ResponseExitBtn Close");
		// The first opening showed the Chartboost interstitial; this second opening goes through
		// the bridge to the AdMob one instead.
		Assert.Contains(Bridge + "ShowAdMobInterstitial()", Player.Run("Menu MenuBtnResponse Exit"));
	}

	[Fact]
	public void MoreShowsMoreAppsOnceThenExitPanelWithoutItsButtons() {
		Game.Start();
		string screen = Player.Run("Menu MenuBtnResponse More");
		Assert.Contains("> Chartboost more apps shown", screen);
		Assert.DoesNotContain("exitObj", screen);
		// The first More shows only the more-apps screen; the second opens the exit panel, without
		// its rate button.
		screen = Player.Run("Menu MenuBtnResponse More");
		Assert.Contains("  exitObj\n", screen);
		Assert.DoesNotContain("    rate\n", screen);
		Assert.Equal(GameState.EXIT, GameR.gameState);
	}

	[Fact]
	public void UnknownButtonChangesNothing() {
		string screen = Game.Start();
		// An unmatched button name must leave the screen text identical.
		Assert.Equal(screen, Player.Run("Menu MenuBtnResponse Nothing"));
	}
}
