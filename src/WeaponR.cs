/// <summary>
/// One sniper rifle: its numbers, its clips and whether it is unlocked.
/// </summary>
public class WeaponR {
	public string name;
	public string spriteName;
	public int attackPower;
	public float FRATES;
	public float RELOAD;
	public int clips;
	public int bulletsPerClip;
	public int price;
	public int clipPrice;
	public bool active;

	/// <summary>
	/// Every weapon starts with 5 clips and uses the sprite named like itself, so the Hunter shows
	/// sprite Hunter.
	/// </summary>
	public WeaponR(string name, int attackPower, float frates, float reload, int bulletsPerClip, int price, int clipPrice) {
		this.name = name;
		spriteName = name;
		this.attackPower = attackPower;
		FRATES = frates;
		RELOAD = reload;
		clips = 5;
		this.bulletsPerClip = bulletsPerClip;
		this.price = price;
		this.clipPrice = clipPrice;
	}

	public void setActive(bool active, bool bSave) {
		this.active = active;
	}

	public int getClipPrice() {
		return clipPrice;
	}

	public void setClips(int clips, bool bSave) {
		this.clips = clips;
	}
}

/// <summary>
/// The four weapons; the first starts unlocked and equipped.
/// </summary>
public class WeaponRManager {
	/// <summary>
	/// Arguments run name, attack, fire rate, reload, bullets per clip, price and clip price: the
	/// Ranger costs 2000 coins and 30 a clip, and the Scout is free.
	/// </summary>
	WeaponR[] weapons = {
		new WeaponR("Scout", 40, 1f, 2f, 5, 0, 10),
		new WeaponR("Hunter", 60, 0.8f, 2.5f, 5, 800, 20),
		new WeaponR("Ranger", 90, 1.2f, 2.2f, 8, 2000, 30),
		new WeaponR("Reaper", 150, 1.5f, 3f, 10, 5000, 50),
	};
	/// <summary>
	/// Index of the one equipped weapon; EquipeGun replaces it and CheckCurGunEquiped compares
	/// against it.
	/// </summary>
	int equiped = 0;

	public WeaponRManager() {
		weapons[0].active = true;
	}

	public WeaponR GetWeapon(int index) {
		// Valid indices are 0 to 3; any other throws.
		return weapons[index];
	}

	public bool CheckCurGunEquiped(int index) {
		return equiped == index;
	}

	public void EquipeGun(int index) {
		equiped = index;
	}
}
