/// <summary>
/// The level picked on the level panel; -1 while nothing is picked.
/// </summary>
public class GangsterManagerS {
	public static int curSelectLevel = -1;
}
