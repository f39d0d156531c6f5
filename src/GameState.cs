/// <summary>
/// The screen that the game shows; the back key and the store panels act on it.
/// </summary>
public enum GameState {
	MENU,
	EXIT,
	MAP,
	WEAPON,
	SHOP,
	DEFENSE,
	SET,
	LEVEL,
}
