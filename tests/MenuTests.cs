using Xunit;

public class MenuTests {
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
}
