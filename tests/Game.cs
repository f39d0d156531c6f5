using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game's state is static: each test starts a new game from the first launch.</summary>
static class Game {
	/// <summary>A new game launched for the first time, settled on the menu; returns the screen.</summary>
	public static string Start() {
		Menu.bStarted = false;
		PlayerRManager.player = new PlayerR();
		GameR.propManager = new PropRManager();
		GameR.modeManager = new ModeRManager();
		GameR.mapManager = new MapRManager();
		GameR.weaponManager = new WeaponRManager();
		GameR.sensitivityValue = 1f;
		GameR.smoothSpeed = 1f;
		GangsterManagerS.curSelectLevel = -1;
		Ads.HasPlayedGame = false;
		Player.Load();
		return Player.Run("wait 0");
	}
}
