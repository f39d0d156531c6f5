using UnityEngine;

/// <summary>
/// The game's shared state: the current screen, the managers and the settings.
/// </summary>
public static class GameR {
	public static GameState gameState;
	public static PropRManager propManager = new PropRManager();
	public static ModeRManager modeManager = new ModeRManager();
	public static MapRManager mapManager = new MapRManager();
	public static WeaponRManager weaponManager = new WeaponRManager();
	//灵敏度与平滑速度，0.2至2.2
	public static float sensitivityValue = 1f;
	public static float smoothSpeed = 1f;
	public static AsyncOperation async;

	public static GameSoundResR gameSoundRes {
		get { return GameSoundResR.gameSoundRes; }
	}

	public static void SetGameState(GameState state) {
		gameState = state;
	}
}
