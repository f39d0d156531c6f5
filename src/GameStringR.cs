/// <summary>
/// The game's message strings.
/// </summary>
public class GameStringR {
	public const string cantBuyBullet = "Unlock this weapon to buy its clips.";
	public const string notEnoughCoins = "Not enough coins.";
}
