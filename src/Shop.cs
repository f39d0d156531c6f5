/// <summary>
/// Every purchase goes through here: it takes the player's coins.
/// </summary>
public class Shop {
	/// <summary>
	/// Buys count items at unitPrice each and returns count; with too few coins it buys nothing,
	/// says so and returns 0.
	/// </summary>
	public static int Buy(int count, int unitPrice) {
		int total = count * unitPrice;
		if (PlayerRManager.player.coins < total) {
			ShowMessage.msg.showMsg(GameStringR.notEnoughCoins);
			return 0;
		}
		PlayerRManager.player.coins -= total;
		return count;
	}
}
