/// <summary>
/// The player's coins and defense level.
/// </summary>
public class PlayerR {
	public int coins = 1000;
	public int deflevel = 1;

	public void setDefLevel(int level) {
		deflevel = level;
	}
}

public class PlayerRManager {
	public static PlayerR player = new PlayerR();
}
