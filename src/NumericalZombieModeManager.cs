/// <summary>
/// The numbers of the defense mode.
/// </summary>
public class NumericalZombieModeManager {
	/// <summary>Coins needed to reach the given defense level.</summary>
	public static int needCoinsUpgrade(int level) {
		return level * 200;
	}
}
