/*
 * Covers buying in the store: unlocking and equipping weapons, buying clips, medkits and defense
 * upgrades, and coins from rewarded ads. Each test starts from a new game with 1000 coins. It
 * reads the result from the screen text, from the msgObj line when a purchase is refused, and from
 * the weapon manager or player for the stored state.
 */
using Xunit;

public class PurchaseTests {
	/// <summary>
	/// Opening of the message label's line; a test appends the expected text and a closing quote.
	/// </summary>
	const string Message = "  msgObj\n    msgLabel \"";

	/// <summary>A new game on the store's weapon panel.</summary>
	static string WeaponPanel() {
		Game.Start();
		Player.Run("Menu MenuBtnResponse Play");
		return Player.Run("Store StoreBtnResponse Weapon");
	}

	[Fact]
	public void WeaponPanelShowsTheSelectedWeapon() {
		string screen = WeaponPanel();
		// selectWpBg follows Scout's label and not Hunter's; after LW4 is picked it follows
		// Reaper's instead.
		Assert.Contains("LW1 []\n        Label \"Scout\"\n        selectWpBg\n      LW2 []\n        Label \"Hunter\"\n", screen);
		Assert.Contains("LW4 []\n        Label \"Reaper\"\n", screen);
		// Scout's details have no pricePanel and show equip, unlike the locked Reaper, whose panel
		// shows a price of 5000.
		Assert.Contains("force \"40\"\n      frate \"1\"\n      reload \"2S\"\n      clips \"5\"\n      capacity \"5\"\n      wpName \"Scout\"\n      clipPrice \"50\"\n      equip\n      buyClips\n      selectedWp [Scout]\n", screen);
		screen = Player.Run("Store WeaponBtnResponse LW4");
		Assert.Contains("LW4 []\n        Label \"Reaper\"\n        selectWpBg\n", screen);
		Assert.Contains("pricePanel\n        wpPrice \"5000\"\n      force \"150\"", screen);
		Assert.Contains("clipPrice \"250\"\n      selectedWp [Reaper]\n", screen);
	}

	[Fact]
	public void UnlockTakesThePriceAndEquipsTheWeapon() {
		WeaponPanel();
		Player.Run("Store WeaponBtnResponse LW2");
		string screen = Player.Run("Store WeaponBtnResponse UnlockButton");
		// Hunter's unlock takes 1000 − 200 = 800 coins, and the panel then shows equip instead of
		// a price.
		Assert.Contains("coins \"200\"", screen);
		Assert.Contains("clipPrice \"100\"\n      equip\n      buyClips\n", screen);
		Assert.DoesNotContain("pricePanel", screen);
		// Weapon indexes run one below the button numbers: LW2 is 1, LW3 is 2, LW4 is 3.
		Assert.True(GameR.weaponManager.GetWeapon(1).active);
		Assert.True(GameR.weaponManager.CheckCurGunEquiped(1));
	}

	[Fact]
	public void UnlockWithTooFewCoinsChangesNothing() {
		WeaponPanel();
		Player.Run("Store WeaponBtnResponse LW4");
		// Reaper costs 5000 against 1000 coins, so the unlock is refused with notEnoughCoins.
		string screen = Player.Run("Store WeaponBtnResponse UnlockButton");
		Assert.Contains(Message + GameStringR.notEnoughCoins + "\"", screen);
		Assert.Contains("coins \"1000\"", screen);
		Assert.Contains("pricePanel", screen);
		Assert.False(GameR.weaponManager.GetWeapon(3).active);
		Assert.True(GameR.weaponManager.CheckCurGunEquiped(0));
	}

	[Fact]
	public void EquipButtonEquipsAndPlaysTheEquipSound() {
		WeaponPanel();
		Player.Run("Store WeaponBtnResponse LW2");
		Player.Run("Store WeaponBtnResponse UnlockButton");
		// With Hunter now equipped by the unlock, Scout's panel shows equipBtn in place of equip.
		Assert.Contains("clipPrice \"50\"\n      equipBtn\n      buyClips\n", Player.Run("Store WeaponBtnResponse LW1"));
		string screen = Player.Run("Store WeaponBtnResponse EquipButton");
		Assert.Contains("> AudioSource.PlayOneShot equipClip", screen);
		Assert.Contains("clipPrice \"50\"\n      equip\n      buyClips\n", screen);
		Assert.True(GameR.weaponManager.CheckCurGunEquiped(0));
	}

	[Fact]
	public void BuyClipsTakesFiveClipsPrice() {
		WeaponPanel();
		string screen = Player.Run("Store WeaponBtnResponse BuyClipsButton");
		Assert.Contains("> AudioSource.PlayOneShot buyBulletClip", screen);
		// One purchase takes one clip price, 50 for Scout, and adds five clips: coins go from 1000
		// to 950 and clips from 5 to 10.
		Assert.Contains("coins \"950\"", screen);
		Assert.Contains("clips \"10\"", screen);
	}

	[Fact]
	public void BuyClipsForALockedWeaponTakesNothing() {
		WeaponPanel();
		Player.Run("Store WeaponBtnResponse LW3");
		string screen = Player.Run("Store WeaponBtnResponse BuyClipsButton");
		Assert.Contains(Message + GameStringR.cantBuyBullet + "\"", screen);
		Assert.Contains("coins \"1000\"", screen);
		// LW3 is still locked, so its clips stay at the starting 5.
		Assert.Equal(5, GameR.weaponManager.GetWeapon(2).clips);
	}

	[Fact]
	public void DefenseBuysMedkitsAndUpgrades() {
		Game.Start();
		Player.Run("Menu MenuBtnResponse Play");
		string screen = Player.Run("Store StoreBtnResponse Defense");
		Assert.Contains("medicalCount \"1\"\n      medicalPrice \"50\"\n      defensePoint \"Defense:1\"\n      updateToNeed \"Upgrade To Defense 2\r\nNeed 400 Coins.\"", screen);
		// Reduce at a count of one leaves the count at one.
		Assert.Contains("medicalCount \"1\"\n      medicalPrice \"50\"", Player.Run("Store DefenseBtnResponse Reduce"));
		Player.Run("Store DefenseBtnResponse Add");
		Player.Run("Store DefenseBtnResponse Add");
		// Two Adds from 1 give 3, and Reduce brings it to 2, priced at 50 each: 2 × 50 = 100.
		Assert.Contains("medicalCount \"2\"\n      medicalPrice \"100\"", Player.Run("Store DefenseBtnResponse Reduce"));
		// Buying adds the two to the one already owned, giving 3 medkits, and takes 100 from the
		// 1000 coins.
		Assert.Contains("medical \"3\"\n    coins \"900\"", Player.Run("Store DefenseBtnResponse BuyM"));
		screen = Player.Run("Store DefenseBtnResponse Upgrade");
		// The upgrade to Defense 2 costs the 400 shown: 900 − 400 = 500, and the next step asks
		// for 600.
		Assert.Contains("coins \"500\"", screen);
		Assert.Contains("defensePoint \"Defense:2\"\n      updateToNeed \"Upgrade To Defense 3\r\nNeed 600 Coins.\"", screen);
	}

	[Fact]
	public void UpgradeWithTooFewCoinsChangesNothing() {
		Game.Start();
		// One coin short of the 400 that the first upgrade needs.
		PlayerRManager.player.coins = 399;
		Player.Run("Menu MenuBtnResponse Play");
		Player.Run("Store StoreBtnResponse Defense");
		string screen = Player.Run("Store DefenseBtnResponse Upgrade");
		Assert.Contains(Message + GameStringR.notEnoughCoins + "\"", screen);
		Assert.Contains("coins \"399\"", screen);
		Assert.Equal(1, PlayerRManager.player.deflevel);
	}

	[Theory]
	[InlineData("Store ShopBtnResponse CoinsButton")]
	[InlineData("Store ShopBtnResponse WatchAdButton")]
	[InlineData("Store StoreBtnResponse FreeCoins")]
	public void WatchedRewardedAdAddsCoins(string tap) {
		Game.Start();
		Player.Run("Menu MenuBtnResponse Play");
		Player.Run("Store StoreBtnResponse Shop");
		string screen = Player.Run(tap);
		Assert.Contains("> Unity Ads video shown: rewardedVideo", screen);
		Assert.Contains("coins \"" + (1000 + UnityAds.rewardCoins) + "\"", screen);
	}
}
