/// <summary>
/// The map chosen in the store, 1-based.
/// </summary>
public class MapRManager {
	public int curMapIndex = 1;

	public void SetCurMapIndex(int index) {
		curMapIndex = index;
	}
}
