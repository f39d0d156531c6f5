/// <summary>
/// The level reached in each of the four sniper modes, one mode a map.
/// </summary>
public class ModeRManager {
	public int[] sniperModeLevels = { 1, 1, 1, 1 };

	public int getSniperModeLevel(int mode) {
		return sniperModeLevels[mode];
	}
}
