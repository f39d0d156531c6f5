/*
 * Drives the exit panel through Player.Run commands and checks the returned screen text and
 * GameR.gameState: closing it, the buttons that call the Android bridge, quitting, and the Escape
 * key stepping back one screen at a time.
 */
using Xunit;

public class ExitTests {
	[Fact]
	public void ClosePutsBackTheStateFromBeforeIt() {
		Game.Start();
		Player.Run("Menu MenuBtnResponse Play");
		Player.Run("Menu MenuBtnResponse Exit");
		// The exit panel is opened from the Map tab, so Close must return to MAP rather than to
		// the menu.
		Assert.DoesNotContain("exitObj", Player.Run("Exit ResponseExitBtn Close"));
		Assert.Equal(GameState.MAP, GameR.gameState);
	}

	[Theory]
	[InlineData("Rate", "rateGame()")]
	[InlineData("Game1", "OpenDownload(gta.Mafia2.GrandSanAndreas)")]
	[InlineData("Game2", "OpenDownload(gta.Mafia2.GrandSanAndreas)")]
	public void ButtonReachesAndroidBridge(string button, string call) {
		Game.Start();
		Player.Run("Menu MenuBtnResponse Exit");
		Assert.Contains("currentActivity." + call, Player.Run("Exit ResponseExitBtn " + button));
	}

	[Fact]
	public void ExitQuitsThePlayer() {
		Game.Start();
		Player.Run("Menu MenuBtnResponse Exit");
		Player.Run("Exit ResponseExitBtn Exit");
		Assert.True(Player.ended);
	}

	[Fact]
	public void BackKeyFollowsTheScreen() {
		Game.Start();
		Assert.Contains("  exitObj\n", Player.Run("key Escape"));
		Assert.Equal(GameState.EXIT, GameR.gameState);
		// A second Escape while the exit panel is up leaves the state at EXIT.
		Player.Run("key Escape");
		Assert.Equal(GameState.EXIT, GameR.gameState);
		Player.Run("Exit ResponseExitBtn Close");
		Player.Run("Menu MenuBtnResponse Play");
		Player.Run("Store MapBtnResponse Map2");
		Assert.Equal(GameState.LEVEL, GameR.gameState);
		Assert.Contains("labelName \"Map\"", Player.Run("key Escape"));
		Assert.Equal(GameState.MAP, GameR.gameState);
		// Escape from the Map tab goes past the store and straight to the menu.
		string screen = Player.Run("key Escape");
		Assert.DoesNotContain("storeObj", screen);
		Assert.Contains("  menuObj\n", screen);
		Assert.Equal(GameState.MENU, GameR.gameState);
	}
}
