/*
 * Drives the store screen reached from the menu: its tab buttons and panel slides, the Back route
 * to the menu, the map tab's ranks, levels and leaderboards, and starting a level with its ads. It
 * also covers the settings sliders and the Android-bridge buttons. Some tests set
 * BtnClick.btnname, call the response method directly, then step PlayerLoop frame by frame to
 * check state part way through an animation.
 */
using UnityEngine;
using Xunit;

public class StoreTests {
	const string Bridge = "> Android com.unity3d.player.UnityPlayer.currentActivity.";

	[Theory]
	[InlineData("Weapon", GameState.WEAPON, "    weapon\n")]
	[InlineData("Shop", GameState.SHOP, "    shop\n")]
	[InlineData("Defense", GameState.DEFENSE, "    defense at 0,-44.31\n")]
	[InlineData("Set", GameState.SET, "    set\n")]
	public void TabSlidesItsPanelInAndTheMapOut(string tab, GameState state, string panel) {
		Game.Start();
		PlayerRManager.player.coins = 700;
		Player.Run("Menu MenuBtnResponse Play");
		string screen = Player.Run("Store StoreBtnResponse " + tab);
		// The top bar shows the tab name, the medkit count of 1 and the 700 coins set above.
		Assert.Contains("labelName \"" + tab + "\"\n    medical \"1\"\n    coins \"700\"\n", screen);
		Assert.Contains(panel, screen);
		Assert.DoesNotContain("    map ", screen);
		Assert.Equal(state, GameR.gameState);
	}

	[Fact]
	public void SameTabTwiceStartsNothingAndBackShowsMenu() {
		Game.Start();
		Player.Run("Menu MenuBtnResponse Play");
		BtnClick.btnname = "TabMap";
		// Tapping the tab that is already open returns true and leaves PlayerLoop idle, so nothing
		// was started.
		Assert.True(Store.storeScript.StoreBtnResponse());
		Assert.True(PlayerLoop.idle);
		string screen = Player.Run("Store StoreBtnResponse Back");
		Assert.DoesNotContain("storeObj", screen);
		Assert.Contains("  menuObj\n", screen);
		Assert.Equal(GameState.MENU, GameR.gameState);
		Store store = Store.storeScript;
		foreach (GameObject tab in new[] { store.weaObj, store.shopObj, store.mapObj, store.setObj }) {
			// After Back, the four tab panels rest at x −500 and the play button at 500.
			Assert.Equal(-500f, tab.transform.localPosition.x, 2);
		}
		Assert.Equal(500f, store.playObj.transform.localPosition.x, 2);
	}

	[Fact]
	public void MapShowsRanksOpensLevelsAndLeaderboards() {
		Game.Start();
		GameR.modeManager.sniperModeLevels = new[] { 4, 7, 2, 9 };
		Assert.Contains("rank1 \"4\"\n      rank2 \"7\"\n      rank3 \"2\"\n      rank4 \"9\"\n", Player.Run("Menu MenuBtnResponse Play"));
		// Rank2 passes 7, the second entry of sniperModeLevels, followed by the rank number 2.
		Assert.Contains(Bridge + "ShowLeaderboardsRequested(7, 2)", Player.Run("Store MapBtnResponse Rank2"));
		string screen = Player.Run("Store MapBtnResponse Map3");
		// Map3 sets curMapIndex to 3, the button's own number.
		Assert.Equal(3, GameR.mapManager.curMapIndex);
		Assert.Contains("  levelObj\n", screen);
		Assert.DoesNotContain("    map ", screen);
		Assert.Equal(GameState.LEVEL, GameR.gameState);
		// Back, then Play on the menu while the top bar still slides out: the level panel waits.
		BtnClick.btnname = "Back";
		Store.storeScript.StoreBtnResponse();
		Frames(2);
		BtnClick.btnname = "Play";
		Menu.menuScript.MenuBtnResponse();
		Frames(3);
		Assert.False(UIManager.Instance.storeComplete);
		Assert.Equal(0f, LevelS.levelScript.levelObj.transform.localPosition.x, 2);
	}

	[Fact]
	public void PickedLevelPlaysItsMapWithAdMobBeforeAnyGame() {
		Game.Start();
		Player.Run("Menu MenuBtnResponse Play");
		Player.Run("Store MapBtnResponse Map2");
		Player.Run("LevelS LevelBtnResponse Level5");
		string screen = Player.Run("Store StoreBtnResponse Play");
		Assert.Equal(5, GangsterManagerS.curSelectLevel);
		// The scene load for map2 is logged before the interstitial call.
		Assert.Contains("> Application.LoadLevelAsync map2\n" + Bridge + "ShowAdMobInterstitial()\n", screen);
		Assert.True(GameR.async.isDone);
		Assert.Contains("  loading\n", screen);
	}

	[Fact]
	public void PlayWithNoLevelPickedTakesTheMapsModeLevelAndAllAdsAfterAGame() {
		Game.Start();
		GameR.modeManager.sniperModeLevels = new[] { 4, 7, 2, 9 };
		Ads.HasPlayedGame = true;
		Player.Run("Menu MenuBtnResponse Set");
		// The first Play opens the level panel; only the second one starts the game.
		Assert.Contains("  levelObj\n", Player.Run("Store StoreBtnResponse Play"));
		string screen = Player.Run("Store StoreBtnResponse Play");
		// With no level picked, the level is 4, the first entry of sniperModeLevels.
		Assert.Equal(4, GangsterManagerS.curSelectLevel);
		// With HasPlayedGame true, both interstitials appear.
		Assert.Contains("> Chartboost interstitial shown", screen);
		Assert.Contains(Bridge + "ShowAdMobInterstitial()", screen);
	}

	[Fact]
	public void SlidersShowAndSetSensitivityAndSmoothSpeed() {
		Game.Start();
		GameR.sensitivityValue = 1.2f;
		BtnClick.btnname = "Set";
		Menu.menuScript.MenuBtnResponse();
		Frames(2);
		// The first opening slides the panel in from the right, as the other panels do.
		Assert.InRange(Store.storeScript.set.transform.localPosition.x, 1f, 699f);
		// The asserted pairs fit value = 0.2 + 2 × slider: a sensitivity of 1.2 sits at 0.5, and a
		// smooth speed of 1 sits at 0.4.
		Assert.Contains("sensitivity slider 0.50\n      sensitivityV \"1.2\"\n      smoothSpeedSlider slider 0.40\n", Player.Run("wait 0"));
		Assert.Contains("sensitivityV \"0.20\"", Player.Run("slide sensitivity 0"));
		// By the same rule, slider 0 gives 0.20 and slider 1 gives 2.20.
		Assert.Contains("smoothSpeedLabel \"2.20\"", Player.Run("slide smoothSpeedSlider 1"));
		Assert.Equal(0.2f, GameR.sensitivityValue, 4);
		Assert.Equal(2.2f, GameR.smoothSpeed, 4);
	}

	[Theory]
	[InlineData("Rate", "rateGame()")]
	[InlineData("ACHV", "ShowAchievementsRequested(9)")]
	[InlineData("Game1", "OpenDownload(gta.Mafia2.GrandSanAndreas)")]
	public void StoreButtonReachesAndroidBridge(string button, string call) {
		Game.Start();
		GameR.modeManager.sniperModeLevels = new[] { 4, 9, 2, 7 };
		Player.Run("Menu MenuBtnResponse Play");
		// The expected argument 9 comes from the levels array set above.
		Assert.Contains(Bridge + call, Player.Run("Store StoreBtnResponse " + button));
	}

	static void Frames(int count) {
		for (int i = 0; i < count; i++) {
			// Stepping single frames lets a test check a slide before it settles, as the check
			// that the set panel's x lies between 1 and 699 does.
			PlayerLoop.Frame();
		}
	}

	[Fact]
	public void TaskDoesNothing() {
		Game.Start();
		string screen = Player.Run("Menu MenuBtnResponse Play");
		// The Task button leaves the screen text unchanged.
		Assert.Equal(screen, Player.Run("Store StoreBtnResponse Task"));
	}
}
