/*
 * Drives the store screens of a Unity menu with buttons that hold a name: button handlers read the
 * static BtnClick.btnname, change the GameR, PlayerRManager and manager data, then redraw the
 * matching panel (map, weapon, shop, defense or settings). Only one panel is shown at a time.
 * Showing a panel first starts hide animations for the other panels, sets GameR.gameState, then
 * slides the new panel in. Each slide runs as a coroutine that waits on the shared completion
 * flags in UIManager.Instance, so slides run one after another rather than overlapping. Move sets
 * a panel's flag back to true when its slide ends, and deactivates the panel once it has gone
 * off-screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Store : MonoBehaviour {
	/// <summary>
	/// Name of the scene loadScene requests; it is set to "map" plus the current map index just
	/// before loading.
	/// </summary>
	public static string LScene = "map";
	/// <summary>
	/// Static reference to the live store, assigned in Awake.
	/// </summary>
	public static Store storeScript;
	public UILabel labelName;
	public GameObject storeObj;
	public GameObject map;
	public GameObject weapon;
	public GameObject shop;
	public GameObject defense;
	public GameObject set;

	/// <summary>
	/// Shows how many medical packs the player owns; UpdateStore refreshes it together with the
	/// coin total.
	/// </summary>
	public UILabel medical;//道具
	public UILabel coins;
	public GameObject loading;
	/// <summary>
	/// One label per sniper mode; ShowMap fills indices 0 to 3, so the array needs at least four
	/// entries.
	/// </summary>
	public UILabel[] rankScores;

	//WEAPON
	public UISprite[] wps;
	public UILabel force;
	public UILabel frate;
	public UILabel reload;
	public UILabel clips;
	public UILabel capacity;
	public UILabel wpName;
	public UILabel wpPrice;
	public UILabel clipPrice;
	public GameObject equipBtn;
	public GameObject equip;
	public GameObject buyClips;
	public UISprite selectedWp;

	//DEFENSE
	public UILabel medicalCount;
	public UILabel medicalPrice;
	public UILabel defensePoint;

	//SHOP
	public UILabel inputCoins;
	public UILabel updateToNeed;
	public GameObject watchAds;

	//SET
	public UISlider sensitivity;
	public UILabel sensitivityV;
	public UISlider smoothSpeedSlider;
	public UILabel smoothSpeedLabel;

	/// <summary>
	/// Index of the weapon selected in the weapon list, starting at 0. Buttons "LW1", "LW2" and so
	/// on set it to their number minus one.
	/// </summary>
	private int curSWp = 0;
	/// <summary>
	/// Highlight frame that ShowWeapon reparents under the selected weapon's sprite.
	/// </summary>
	public Transform selectWpBg;

	//store
	public GameObject topObj;
	/// <summary>
	/// Move treats this object like topObj: finishing its slide sets storeComplete.
	/// </summary>
	public GameObject ACHVObj;
	public GameObject weaObj;
	public GameObject shopObj;
	public GameObject mapObj;
	public GameObject setObj;
	public GameObject playObj;

	/// <summary>
	/// StoreInit must run before anything else so the navigation buttons start off-screen, ready
	/// for StoreShow to slide them in.
	/// </summary>
	private void Awake() {
		StoreInit();
		//初始化权限
		weaponLeftObj.transform.localPosition = new Vector3(-450, 0, 0);
		weaponRightObj.transform.localPosition = new Vector3(450, 0, 0);
		shop.transform.localPosition = new Vector3(700, 0, 0);
		defense.transform.localPosition = new Vector3(750, -44.31f, 0);
		// Weapon halves sit just outside each side and the other panels sit to the right. These
		// match the off-screen positions Move restores after a hide.
		set.transform.localPosition = new Vector3(700, 0, 0);
		//保存自己
		storeScript = this;
	}

	#region Update
	/// <summary>
	/// The Escape (Android back) key is sent to a screen's own handler as a synthetic "Exit" or
	/// "Back" button name, picked by the current GameR.gameState. States not listed ignore the key.
	/// </summary>
	void Update() {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			switch (GameR.gameState) {
				case GameState.MENU:
				BtnClick.btnname = "Exit";
				Menu.menuScript.MenuBtnResponse();
				break;
				case GameState.SHOP:
				case GameState.SET:
				case GameState.MAP:
				case GameState.WEAPON:
				case GameState.DEFENSE:
				BtnClick.btnname = "Back";
				StoreBtnResponse();
				break;
				case GameState.LEVEL:
				BtnClick.btnname = "Back";
				LevelS.levelScript.LevelBtnResponse();
				break;
			}
		}
	}
	#endregion

	#region 商店功能函数

	#region 界面
	/// <summary>
	/// 更新界面函数
	/// </summary>
	public void UpdateStore() {
		// Label text comes from concatenating an empty string, which turns the counts into text.
		medical.text = "" + GameR.propManager.getMedical().getCount();
		coins.text = "" + PlayerRManager.player.coins;
	}

	/// <summary>
	/// This method is designed for the case that user
	/// comes in the store from menu scene.
	/// </summary>
	/// <param name=bShow>是否显示商店界面，true为显示</param>
	/// <param name=gameState>参数游戏状态枚举,StoreScene,SetScene,etc</param>
	public void ShowStore(bool bShow, GameState gameState) {
		// On show, the coin and medical labels are refreshed before the panel switch. A request
		// for the panel that is already active returns early, so storeShowPlay is not started
		// again.
		if (bShow) {
			//更新金币
			UpdateStore();
			switch (gameState) {
				case GameState.MAP:
				// GameR.gameState still holds the previous screen here, because Show* only changes
				// it later.
				if (GameR.gameState == GameState.MAP) {//在地图界面就不改变
					return;
				}
				ShowMap(true);
				labelName.text = "Map";
				break;
				case GameState.WEAPON:
				if (GameR.gameState == GameState.WEAPON) {//在武器界面就不改变
					return;
				}
				ShowWeapon(true);
				labelName.text = "Weapon";
				break;
				case GameState.SHOP:
				if (GameR.gameState == GameState.SHOP) {//在商店界面就不改变
					return;
				}
				ShowShop(true);
				labelName.text = "Shop";
				break;
				case GameState.DEFENSE:
				if (GameR.gameState == GameState.DEFENSE) {//在防御界面就不改变
					return;
				}
				ShowDefense(true);
				labelName.text = "Defense";
				break;
				case GameState.SET:
				if (GameR.gameState == GameState.SET) {//在设置界面就不改变
					return;
				}
				ShowSet(true);
				labelName.text = "Set";
				break;
			}
			// Reached only after a panel actually switched; it starts the slide-in of the top
			// navigation bar.
			storeShowPlay();
		}
		else {
			//地图界面预制会一直存在，因为变化比较频繁，所以对于它的显示和隐藏统一在store界面进行控制
			if (weapon.activeSelf) {
				// On hide, every panel still active slides out. Only when the target is MENU does
				// the top bar leave as well and the menu appear.
				weaponHidePlay();
			}
			if (map.activeSelf) {
				mapHidePlay();
			}
			if (shop.activeSelf) {
				shopHidePlay();
			}
			if (defense.activeSelf) {
				defenseHidePlay();
			}
			if (set.activeSelf) {
				setHidePlay();
			}
			// Any other target state leaves the navigation bar in place, for example when another
			// screen takes over.
			if (gameState == GameState.MENU) {
				storeHidePlay();
				Menu.menuScript.ShowMenu(true);
			}
		}
	}

	///<summary>
	/// 商店界面中按钮响应函数
	/// ＊Back，返回菜单界面函数(系统按键)　　
	/// ＊Play，返回关卡界面函数　　
	/// ＊TabMap/Weapon/Shop/Defense/Set，点击不同导航按钮，选择不同界面
	/// </summary>
	public bool StoreBtnResponse() {
		// The return value is true only for the five tab buttons, which switch the store panel.
		// Every other button returns false.
		switch (BtnClick.btnname) {
			case "FreeCoins"://免费金币
			UnityAds.unityads.ShowRewordAds();
			break;
			case "TabMap"://地图界面
			ShowStore(true, GameState.MAP);
			return true;
			case "Weapon":
			ShowStore(true, GameState.WEAPON);
			return true;
			case "Shop":
			ShowStore(true, GameState.SHOP);
			return true;
			case "Defense":
			ShowStore(true, GameState.DEFENSE);
			return true;
			case "Set":
			ShowStore(true, GameState.SET);
			return true;
			case "Play"://返回关卡界面
			// "Play" works in two steps: outside the level screen it opens level selection, and
			// inside it starts loading the chosen map.
			if (GameR.gameState != GameState.LEVEL) {//当前不是关卡界面
				LevelS.levelScript.ShowLevelS(true);
				return false;
			}
			else {
				//退出不进入游戏的异常处理
				if (GangsterManagerS.curSelectLevel == -1) {
					// If no level was picked (-1), the player's reached level for this map is
					// used. The map index starts at 1, so map 2 reads mode entry 1.
					GangsterManagerS.curSelectLevel = GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex - 1);
				}

				// The loading overlay is turned on before the asynchronous load starts.
				loading.SetActive(true);
				
				StartCoroutine(loadScene());
				// The ad call depends on whether a game has already been played this session.
				// Without one, only an interstitial is requested.
				if (Ads.HasPlayedGame) {
					Ads.ads.showAllAds();
				}
				else {
					Ads.ads.showAdMobInterstitialOnly();//没有Playgame时就只请求AdMob视频插页
				}
			}
			return false;
			case "Back":
			ShowStore(false, GameState.MENU);
			return false;
			case "Rate":
			U3dCallAndroid.rateGame();
			return false;
			case "Task":
			return false;
			case "ACHV":
			// Achievements are sent the highest level reached across the four sniper modes. For
			// example, levels 3, 7, 2 and 5 give 7.
			int maxLevel = 0;
			for (int i = 0; i < 4; i++) {
				int level = GameR.modeManager.getSniperModeLevel(i);
				if (maxLevel < level) {
					maxLevel = level;
				}
			}
			U3dCallAndroid.ShowAchievementsRequested(maxLevel);
			break;
			case "Game1":
			U3dCallAndroid.OpenDownload("gta.Mafia2.GrandSanAndreas");
			break;
		}
		return false;
	}

	/// <summary>
	/// Loads the scene for the current map asynchronously and stores the operation in GameR.async
	/// for other code to poll. Map index 3 loads scene "map3".
	/// </summary>
	IEnumerator loadScene() {
		LScene = "map" + GameR.mapManager.curMapIndex;
		GameR.async = Application.LoadLevelAsync(LScene);

		// Yielding the AsyncOperation pauses this coroutine until the load finishes.
		yield return GameR.async;
	}
	#endregion

	#region 地图功能
	/// <summary>
	/// Same show pattern as the other panels: hide every other visible panel, switch the state,
	/// slide the map in, then fill the per-mode rank labels.
	/// </summary>
	public void ShowMap(bool bShow) {
		if (bShow) {
			if (weapon.activeSelf) {
				weaponHidePlay();
			}
			if (set.activeSelf) {
				setHidePlay();
			}
			if (shop.activeSelf) {
				shopHidePlay();
			}
			if (defense.activeSelf) {
				defenseHidePlay();
			}
			// The level screen belongs to LevelS, but its slide animations live here, so it is
			// hidden here too.
			if (LevelS.levelScript.levelObj.activeSelf) {
				levelHidePlay();
			}
			if (GameR.gameState != GameState.MAP) {
				GameR.SetGameState(GameState.MAP);
			}

			mapShowPlay();

			// Rank label i shows the level reached in sniper mode i, for modes 0 to 3.
			for (int i = 0; i < 4; i++) {
				rankScores[i].text = "" + GameR.modeManager.getSniperModeLevel(i);
			}
		}
		else {
			mapHidePlay();
		}
	}
	//地图相关响应
	public void MapBtnResponse() {
		// Button names carry a number. "Map2" selects map 2 and opens level selection, and "Rank2"
		// opens leaderboard 2.
		if (BtnClick.btnname.StartsWith("Map")) {
			// int.Parse throws on a name with no number after the prefix, so every map button must
			// end in digits.
			int index = int.Parse(BtnClick.btnname.Replace("Map", ""));
			GameR.mapManager.SetCurMapIndex(index);
			//切换场景，进入选关模式，搞定
			LevelS.levelScript.ShowLevelS(true);
		}
		else if (BtnClick.btnname.StartsWith("Rank")) {
			// The leaderboard number starts at 1 while mode levels start at 0. "Rank3" sends mode
			// 2's level together with the number 3.
			int gmLevel = int.Parse(BtnClick.btnname.Replace("Rank", ""));
			U3dCallAndroid.ShowLeaderboardsRequested(GameR.modeManager.getSniperModeLevel(gmLevel - 1), gmLevel);
		}
	}
	#endregion

	#region 武器功能
	/// <summary>
	/// Rebuilds the whole weapon panel from the weaponManager data each time it is called.
	/// Purchases and equips call it again to redraw.
	/// </summary>
	public void ShowWeapon(bool bShow) {
		if (bShow) {
			if (map.activeSelf) {
				mapHidePlay();
			}
			if (set.activeSelf) {
				setHidePlay();
			}
			if (shop.activeSelf) {
				shopHidePlay();
			}
			if (defense.activeSelf) {
				defenseHidePlay();
			}
			if (LevelS.levelScript.levelObj.activeSelf) {
				levelHidePlay();
			}
			// The slide-in plays only when entering from another state. Redrawing while already on
			// WEAPON only refreshes the labels.
			if (GameR.gameState != GameState.WEAPON) {
				weaponShowPlay();
				GameR.SetGameState(GameState.WEAPON);
			}
			//更新每一个武器及其按钮
			for (int i = 0; i < wps.Length; i++) {
				// Each list entry needs a child named "Label"; if one is missing, FindChild
				// returns null and this line throws.
				wps[i].transform.FindChild("Label").GetComponent<UILabel>().text = GameR.weaponManager.GetWeapon(i).name;
				if (i == curSWp) {
					// Reparenting the highlight and zeroing its local position puts it exactly on
					// the selected entry.
					selectWpBg.parent = wps[i].transform;
					selectWpBg.localPosition = Vector3.zero;
				}
			}
			//选择武器并更新
			WeaponR selectWp = GameR.weaponManager.GetWeapon(curSWp);
			selectedWp.spriteName = selectWp.spriteName;
			force.text = "" + selectWp.attackPower;
			frate.text = "" + selectWp.FRATES;
			reload.text = "" + selectWp.RELOAD + "S";
			clips.text = "" + selectWp.clips;
			capacity.text = "" + selectWp.bulletsPerClip;
			wpName.text = "" + selectWp.name;
			wpPrice.text = "" + selectWp.price;
			// Clips are sold in packs of five, so the label shows five times the per-clip price. A
			// clip price of 20 displays 100.
			clipPrice.text = "" + selectWp.clipPrice * 5;
			// The equipped marker and the Equip button are mutually exclusive.
			if (GameR.weaponManager.CheckCurGunEquiped(curSWp)) {
				equip.SetActive(true);
				equipBtn.SetActive(false);
			}
			else {
				equip.SetActive(false);
				equipBtn.SetActive(true);
			}
			//切换显示价格面板与购买子弹面板
			if (selectWp.active) {
				wpPrice.transform.parent.gameObject.SetActive(false);
				buyClips.SetActive(true);
			}
			else {
				wpPrice.transform.parent.gameObject.SetActive(true);
				equipBtn.SetActive(false);
				buyClips.SetActive(false);
			}
		}
		else {
			weaponHidePlay();
		}
	}
	//武器相关响应
	public void WeaponBtnResponse() {
		// "LW" buttons start at 1. "LW3" selects index 2 and redraws.
		if (BtnClick.btnname.StartsWith("LW")) {  //头部左右选择武器界面
			int index = int.Parse(BtnClick.btnname.Replace("LW", ""));
			curSWp = index - 1;
			Debug.Log(0);
			ShowWeapon(true);
		}
		else if ("UnlockButton".Equals(BtnClick.btnname)) {  //购买武器
			WeaponR selectWp = GameR.weaponManager.GetWeapon(curSWp);
			// Shop.Buy takes a quantity and a unit price and returns a positive value on success.
			// Unlocking buys one unit at the weapon price.
			int success = Shop.Buy(1, selectWp.price);
			if (success > 0) {
				// A newly unlocked weapon is equipped straight away. The coin label is refreshed
				// whether the purchase succeeded or not.
				selectWp.setActive(true, false);
				GameR.weaponManager.EquipeGun(curSWp);
				ShowWeapon(true);
			}
			UpdateStore();
		}
		else if ("EquipButton".Equals(BtnClick.btnname)) {//装备武器
			GameR.weaponManager.EquipeGun(curSWp);
			//判断需要改变界面
			ShowWeapon(true);
			//播放点击装备声音
			GameSoundResR.gameSoundRes.PlayEquip();
		}
		else if ("BuyClipsButton".Equals(BtnClick.btnname)) {//购买子弹
			WeaponR selectWp = GameR.weaponManager.GetWeapon(curSWp);
			// Clips can only be bought for a weapon that is already unlocked; otherwise a message
			// is shown and nothing changes.
			if (!selectWp.active) {//如果武器被解锁才能购买子弹
				//弹出提示消息框
				ShowMessage.msg.showMsg(GameStringR.cantBuyBullet);
				return;
			}
			// Five clips are requested, and the value Buy returns is the number added to the
			// weapon's clip count.
			int price = selectWp.getClipPrice();
			int result = Shop.Buy(5, price);
			if (result > 0) {//购买子弹成功
				// Buying clips adds to the current count rather than replacing it. With 4 clips
				// and a result of 5, the weapon ends with 9.
				selectWp.setClips(selectWp.clips + result, false);
				//播放购买子弹成功音效
				GameR.gameSoundRes.PlayBuyBullet();
				//更新界面
				ShowWeapon(true);
			}
			UpdateStore();
		}
	}
	#endregion

	#region 商店功能

	/// <summary>
	/// Hides every other panel, then switches to SHOP and slides in only when the state actually
	/// changes.
	/// </summary>
	public void ShowShop(bool bShow) {
		if (bShow) {
			if (weapon.activeSelf) {
				weaponHidePlay();
			}
			if (set.activeSelf) {
				setHidePlay();
			}
			if (map.activeSelf) {
				mapHidePlay();
			}
			if (defense.activeSelf) {
				defenseHidePlay();
			}
			if (LevelS.levelScript.levelObj.activeSelf) {
				levelHidePlay();
			}
			// The state is set before the slide starts, so Escape handling sees SHOP at once.
			if (GameR.gameState != GameState.SHOP) {
				GameR.SetGameState(GameState.SHOP);
				shopShowPlay();
			}
		}
		else {
			shopHidePlay();
		}
	}



	/// <summary>
	/// Both shop buttons open the same rewarded ad; any other button name is ignored.
	/// </summary>
	public void ShopBtnResponse() {
		if ("CoinsButton".Equals(BtnClick.btnname)) {
			UnityAds.unityads.ShowRewordAds();
		}
		else if ("WatchAdButton".Equals(BtnClick.btnname)) {
			UnityAds.unityads.ShowRewordAds();
		}
	}
	#endregion

	#region 防御功能

	/// <summary>
	/// 显示防御界面
	/// </summary>
	/// <param name="bShow"></param>
	public void ShowDefense(bool bShow) {
		// Besides switching panels, this recomputes the medical total as the quantity label times
		// the unit price (3 packs at 50 coins show 150) and writes the cost of the next defense
		// level.
		if (bShow) {
			if (weapon.activeSelf) {
				weaponHidePlay();
			}
			if (map.activeSelf) {
				mapHidePlay();
			}
			if (shop.activeSelf) {
				shopHidePlay();
			}
			if (set.activeSelf) {
				setHidePlay();
			}
			if (LevelS.levelScript.levelObj.activeSelf) {
				levelHidePlay();
			}
			if (GameR.gameState != GameState.DEFENSE) {
				GameR.SetGameState(GameState.DEFENSE);
				defenseShowPlay();
			}

			//得到医疗包和防御值
			medicalPrice.text = "" + int.Parse(medicalCount.text) * GameR.propManager.getMedical().price;
			// The upgrade text always quotes the level one above the current one, and its cost
			// comes from needCoinsUpgrade.
			defensePoint.text = "Defense:" + PlayerRManager.player.deflevel;
			updateToNeed.text = "Upgrade To Defense " + (PlayerRManager.player.deflevel + 1) + "\r\nNeed " + NumericalZombieModeManager.needCoinsUpgrade(PlayerRManager.player.deflevel + 1) + " Coins.";
		}
		else {
			defenseHidePlay();
		}
	}

	/// <summary>
	/// 防御功能模块按钮相应函数
	/// </summary>
	public void DefenseBtnResponse() {
		// The medical quantity is kept only as the text of medicalCount. Add and Reduce change
		// that text, and BuyM reads it back.
		switch (BtnClick.btnname) {
			case "Add":
			//医疗包加一
			medicalCount.text = "" + (int.Parse(medicalCount.text) + 1);
			//更新界面
			ShowDefense(true);
			break;
			case "Reduce":
			//医疗包减一，最低为一个
			int count = int.Parse(medicalCount.text);
			// The quantity never goes below one. At 1, Reduce returns without redrawing.
			if (count <= 1) {
				return;
			}
			medicalCount.text = "" + (count - 1);
			//更新界面
			ShowDefense(true);
			break;
			case "BuyM":
			//购买医疗包
			PropR medical = GameR.propManager.getMedical();
			// The whole selected quantity is bought in one Buy call. On success, the value
			// returned is added to the owned pack count.
			int result = Shop.Buy(int.Parse(medicalCount.text), medical.price);
			if (result > 0) {
				medical.setCount(medical.count + result, false);
				//界面更新
				ShowDefense(true);
				UpdateStore();
			}
			break;
			case "Upgrade":
			//升级防御值
			int price = NumericalZombieModeManager.needCoinsUpgrade(PlayerRManager.player.deflevel + 1);
			result = Shop.Buy(1, price);
			if (result > 0) {
				PlayerRManager.player.setDefLevel(PlayerRManager.player.deflevel + 1);
				//界面更新
				ShowDefense(true);
				UpdateStore();
			}
			break;
		}
	}


	#endregion

	#region 设置功能
	/// <summary>
	/// Hides the other panels, switches to SET, then loads the sliders from the stored sensitivity
	/// and smoothing values.
	/// </summary>
	public void ShowSet(bool bShow) {
		if (bShow) {
			if (weapon.activeSelf) {
				weaponHidePlay();
			}
			if (map.activeSelf) {
				mapHidePlay();
			}
			if (shop.activeSelf) {
				shopHidePlay();
			}
			if (defense.activeSelf) {
				defenseHidePlay();
			}
			if (LevelS.levelScript.levelObj.activeSelf) {
				levelHidePlay();
			}
			// The slider positions are computed as value × 0.5 − 0.1, the inverse of the change
			// handlers. A stored 1.0 gives slider 0.4.
			if (GameR.gameState != GameState.SET) {
				GameR.SetGameState(GameState.SET);
				setShowPlay();
			}
			//将滑动条对应到灵敏度
			sensitivity.value = (GameR.sensitivityValue*0.5f)-0.1f;
			// The label shows the raw stored value, while the change handlers format it to two
			// decimals.
			sensitivityV.text = "" + GameR.sensitivityValue;
			smoothSpeedSlider.value = (GameR.smoothSpeed*0.5f)-0.1f;
			smoothSpeedLabel.text = "" + GameR.smoothSpeed;
		}
		else {
			setHidePlay();
		}
	}

	//设置相关响应
	public void SetBtnResponse() {
		//这个scene没有button

	}

	//灵敏度滑动条变化事件处理函数
	public void OnSSliderChange() {
		//灵敏度控制在0.2至2.2
		GameR.sensitivityValue = (sensitivity.value+0.1f) * 2;
		// Slider 0 gives 0.2 and slider 1 gives 2.2. The label shows two decimals, so slider 0.4
		// reads "1.00".
		sensitivityV.text = "" + GameR.sensitivityValue.ToString("0.00");
	}

	//平滑速度滑动条变化事件处理函数
	public void OnSSliderChange2() {
		// Same mapping as sensitivity: (slider + 0.1) × 2, so a slider at 0.15 stores a smoothing
		// speed of 0.5.
		GameR.smoothSpeed = (smoothSpeedSlider.value+0.1f) * 2;
		smoothSpeedLabel.text = "" + GameR.smoothSpeed.ToString("0.00");
	}

	#endregion

	#endregion

	#region 动画

	/// <summary>
	/// The map is activated and placed off-screen at the right, then MapShow slides it to the
	/// centre once the other panels finish animating.
	/// </summary>
	public void mapShowPlay() {
		map.SetActive(true);
		map.transform.localPosition = new Vector3(800, -24.2f, 0);
		StartCoroutine(MapShow());
	}
	/// <summary>
	/// The map stays active during the hide; Move deactivates it after the slide ends.
	/// </summary>
	public void mapHidePlay() {
		StartCoroutine(MapHide());
	}
	/// <summary>
	/// Yielding a plain value waits one frame, so the loop checks the flags once per frame.
	/// </summary>
	IEnumerator MapShow() {
		// The one-frame wait lets any hide just requested clear its own flag before this check.
		yield return 1f;
		while (true) {
			// The slide starts only once every listed panel has finished moving. Clearing
			// mapComplete marks the map as busy until Move sets it back.
			if (UIManager.Instance.menuComplete && UIManager.Instance.weaponComplete
				 && UIManager.Instance.setComplete && UIManager.Instance.shopComplete && UIManager.Instance.defneseComplete) {
				UIManager.Instance.mapComplete = false;
				StartCoroutine(Move(map, new Vector3(0, -24.2f, 0)));
				break;
			}
			else {
				yield return 1f;
			}
		}
	}
	/// <summary>
	/// Unlike MapShow, this also waits for the map's own earlier slide to finish.
	/// </summary>
	IEnumerator MapHide() {
		yield return 1f;
		while (true) {
			if (UIManager.Instance.menuComplete && UIManager.Instance.weaponComplete && UIManager.Instance.setComplete
				 && UIManager.Instance.mapComplete && UIManager.Instance.shopComplete && UIManager.Instance.defneseComplete) {
				UIManager.Instance.mapComplete = false;
				StartCoroutine(Move(map, new Vector3(-800, 0, 0)));
				break;
			}
			else {
				yield return 1f;
			}
		}
	}

	//武器
	public GameObject weaponLeftObj;
	/// <summary>
	/// Left half of the weapon panel. Move checks against this object to tell when the whole weapon
	/// panel has finished sliding.
	/// </summary>
	public GameObject weaponRightObj;
	/// <summary>
	/// The weapon panel is activated and then slid in by both halves together. The coroutine runs
	/// on UIManager.Instance, so its lifetime follows that object.
	/// </summary>
	public void weaponShowPlay() {
		weapon.SetActive(true);
		UIManager.Instance.StartCoroutine(WeaponShow());
	}
	/// <summary>
	/// Hiding the weapon panel also starts hides for any other visible panel, then slides the two
	/// halves apart.
	/// </summary>
	public void weaponHidePlay() {
		if (set.activeSelf) {
			setHidePlay();
		}
		if (shop.activeSelf) {
			shopHidePlay();
		}
		if (defense.activeSelf) {
			defenseHidePlay();
		}
		if (map.activeSelf) {
			mapHidePlay();
		}
		// The wait runs on UIManager.Instance, while the Move calls inside it run on this
		// component.
		UIManager.Instance.StartCoroutine(weaponHide());
	}

	/// <summary>
	/// Waits until all eight flags are true. Only the left half's Move restores weaponComplete,
	/// since both halves move for the same time.
	/// </summary>
	IEnumerator WeaponShow() {
		yield return 1f;
		while (true) {
			// This check includes levelComplete and storeComplete, so the weapon panel also waits
			// for the level screen and the navigation bar.
			if (UIManager.Instance.menuComplete && UIManager.Instance.weaponComplete && UIManager.Instance.setComplete
				 && UIManager.Instance.mapComplete && UIManager.Instance.shopComplete && UIManager.Instance.defneseComplete
				 && UIManager.Instance.storeComplete
				 && UIManager.Instance.levelComplete
				) {
				// The flag is cleared before the two moves start, so other panels keep waiting
				// until the left half arrives.
				UIManager.Instance.weaponComplete = false;
				StartCoroutine(Move(weaponLeftObj, Vector3.zero));
				StartCoroutine(Move(weaponRightObj, Vector3.zero));
				break;
			}
			else {
				yield return 1f;
			}
		}
	}
	/// <summary>
	/// Moves the halves back to ±450. When the left half arrives, Move deactivates the panel and
	/// resets both halves.
	/// </summary>
	IEnumerator weaponHide() {
		yield return 1f;
		while (true) {
			if (UIManager.Instance.menuComplete && UIManager.Instance.weaponComplete && UIManager.Instance.setComplete
				 && UIManager.Instance.mapComplete && UIManager.Instance.shopComplete && UIManager.Instance.defneseComplete
				 && UIManager.Instance.storeComplete
				 && UIManager.Instance.levelComplete) {
				UIManager.Instance.weaponComplete = false;
				StartCoroutine(Move(weaponRightObj, new Vector3(450, 0, 0)));
				StartCoroutine(Move(weaponLeftObj, new Vector3(-450, 0, 0)));
				break;
			}
			else {
				yield return 1f;
			}
		}
	}

	//设置
	public void setShowPlay() {
		// The settings panel sits at x 700 while hidden, so activating it and sliding to zero
		// brings it in from the right.
		set.SetActive(true);
		StartCoroutine(setShow());
	}
	public void setHidePlay() {
		StartCoroutine(setHide());
	}
	/// <summary>
	/// Waits on every flag except setComplete, then marks the settings panel busy and slides it to
	/// the centre.
	/// </summary>
	IEnumerator setShow() {
		yield return 1f;
		while (true) {
			if (UIManager.Instance.menuComplete && UIManager.Instance.weaponComplete 
				&& UIManager.Instance.levelComplete && UIManager.Instance.mapComplete 
				&& UIManager.Instance.shopComplete && UIManager.Instance.defneseComplete 
				&& UIManager.Instance.storeComplete) {
				UIManager.Instance.setComplete = false;
				StartCoroutine(Move(set, Vector3.zero));
				break;
			}
			else {
				yield return 1f;
			}
		}
	}
	IEnumerator setHide() {
		yield return 1f;
		while (true) {
			if (UIManager.Instance.menuComplete && UIManager.Instance.weaponComplete 
				&& UIManager.Instance.levelComplete && UIManager.Instance.mapComplete 
				&& UIManager.Instance.shopComplete && UIManager.Instance.defneseComplete 
				&& UIManager.Instance.storeComplete) {
				UIManager.Instance.setComplete = false;
				StartCoroutine(Move(set, new Vector3(-700, 0, 0)));
				break;
			}
			else {
				yield return 1f;
			}
		}
	}

	/// <summary>
	/// Shop panel show and hide follow the same pattern as settings, with the shop's own completion
	/// flag.
	/// </summary>
	public void shopShowPlay() {
		shop.SetActive(true);
		StartCoroutine(shopShow());
	}
	public void shopHidePlay()
	{
		StartCoroutine(shopHide());
	}
	/// <summary>
	/// Same gating as setShow, with shopComplete taking the place of setComplete.
	/// </summary>
	IEnumerator shopShow()
	{
		yield return 1f;
		while (true)
		{
			if (UIManager.Instance.menuComplete && UIManager.Instance.weaponComplete && UIManager.Instance.setComplete
				 && UIManager.Instance.mapComplete && UIManager.Instance.levelComplete && UIManager.Instance.defneseComplete
				 && UIManager.Instance.storeComplete)
			{
				UIManager.Instance.shopComplete = false;
				StartCoroutine(Move(shop, Vector3.zero));
				break;
			}
			else
			{
				yield return 1f;
			}
		}
	}
	IEnumerator shopHide()
	{
		yield return 1f;
		while (true)
		{
			if (UIManager.Instance.menuComplete && UIManager.Instance.weaponComplete && UIManager.Instance.setComplete
				 && UIManager.Instance.mapComplete && UIManager.Instance.levelComplete && UIManager.Instance.defneseComplete
				 && UIManager.Instance.storeComplete)
			{
				UIManager.Instance.shopComplete = false;
				StartCoroutine(Move(shop, new Vector3(-700, 0, 0)));
				break;
			}
			else
			{
				yield return 1f;
			}
		}
	}

	/// <summary>
	/// The defense panel centres at y −44.31, which matches the y value used in Awake and in Move's
	/// reset.
	/// </summary>
	public void defenseShowPlay() {
		defense.SetActive(true);
		StartCoroutine(defenseShow());
	}
	public void defenseHidePlay() {
		StartCoroutine(defenseHide());
	}
	/// <summary>
	/// Waits for the other panels and the level screen, then slides defense to its centred
	/// position.
	/// </summary>
	IEnumerator defenseShow() {
		yield return 1f;
		while (true) {
			if (UIManager.Instance.menuComplete && UIManager.Instance.weaponComplete && UIManager.Instance.setComplete
				 && UIManager.Instance.mapComplete && UIManager.Instance.shopComplete && UIManager.Instance.levelComplete
				 && UIManager.Instance.storeComplete) {
				UIManager.Instance.defneseComplete = false;
				StartCoroutine(Move(defense, new Vector3(0, -44.31f, 0)));
				break;
			}
			else {
				yield return 1f;
			}
		}
	}
	IEnumerator defenseHide() {
		yield return 1f;
		while (true) {
			if (UIManager.Instance.menuComplete && UIManager.Instance.weaponComplete && UIManager.Instance.setComplete
				 && UIManager.Instance.mapComplete && UIManager.Instance.shopComplete && UIManager.Instance.levelComplete
				 && UIManager.Instance.storeComplete) {
				UIManager.Instance.defneseComplete = false;
				StartCoroutine(Move(defense, new Vector3(-800, 0, 0)));
				break;
			}
			else {
				yield return 1f;
			}
		}
	}

	//store
	public void storeShowPlay() {
		// Slides the top bar and navigation buttons in from their StoreInit positions.
		StartCoroutine(StoreShow());
	}
	public void storeHidePlay() {
		StartCoroutine(StoreHide());
	}
	/// <summary>
	/// Only waits for the menu to finish. Once it has, it activates the store root and marks
	/// storeComplete false until the top bar arrives.
	/// </summary>
	IEnumerator StoreShow() {
		yield return 1f;
		while (true) {

			// Each button starts 0.05 s after the previous one, which gives a staggered entrance:
			// top bar, play, set, map, shop, weapon.
			if (UIManager.Instance.menuComplete) {
				storeObj.SetActive(true);
				UIManager.Instance.storeComplete = false;
				StartCoroutine(Move(topObj, new Vector3(0, 214, 0)));
				// WaitForSeconds uses scaled time, so the stagger stretches if Time.timeScale is
				// lowered.
				yield return new WaitForSeconds(.05f);
				StartCoroutine(Move(playObj, new Vector3(334.94f, 210.3f, 0)));
				yield return new WaitForSeconds(.05f);
				StartCoroutine(Move(setObj, new Vector3(72.6f, 214f, 0)));
				yield return new WaitForSeconds(.05f);
				StartCoroutine(Move(mapObj, new Vector3(-261.64f, 214, 0)));
				yield return new WaitForSeconds(.05f);
				StartCoroutine(Move(shopObj, new Vector3(-38.49f, 214, 0)));
				yield return new WaitForSeconds(.05f);
				StartCoroutine(Move(weaObj, new Vector3(-150.2f, 214, 0)));
				yield return new WaitForSeconds(.05f);
				break;
			}
			else {
				yield return 1f;
			}
		}
	}
	/// <summary>
	/// Reverses StoreShow's order. The top bar leaves last, because its arrival at x −810 is what
	/// deactivates storeObj and sets storeComplete.
	/// </summary>
	IEnumerator StoreHide() {
		yield return 1f;
		while (true) {
			if (UIManager.Instance.menuComplete) {
				UIManager.Instance.storeComplete = false;
				storeObj.SetActive(true);
				UIManager.Instance.storeComplete = false;
				yield return new WaitForSeconds(.05f);
				// Every navigation button goes back to the off-screen x that StoreInit uses, so a
				// later StoreShow starts from the same place.
				StartCoroutine(Move(weaObj, new Vector3(-500, 214, 0)));
				yield return new WaitForSeconds(.05f);
				StartCoroutine(Move(shopObj, new Vector3(-500, 214, 0)));
				yield return new WaitForSeconds(.05f);
				StartCoroutine(Move(mapObj, new Vector3(-500, 214, 0)));
				yield return new WaitForSeconds(.05f);
				StartCoroutine(Move(setObj, new Vector3(-500, 214, 0)));
				yield return new WaitForSeconds(.05f);
				StartCoroutine(Move(playObj, new Vector3(500, 210.3f, 0)));
				yield return new WaitForSeconds(.05f);
				// Move matches this exact x of −810 to recognise a hide and deactivate the store
				// root.
				StartCoroutine(Move(topObj, new Vector3(-810, 214, 0)));
				break;
			}
			else {
				yield return 1f;
			}
		}
	}
	/// <summary>
	/// These off-screen positions are the starting points for StoreShow and the targets StoreHide
	/// returns to.
	/// </summary>
	void StoreInit() {
		topObj.transform.localPosition = new Vector3(-810, 214, 0);
		weaObj.transform.localPosition = new Vector3(-500, 214, 0);
		shopObj.transform.localPosition = new Vector3(-500, 214, 0);
		mapObj.transform.localPosition = new Vector3(-500, 214, 0);
		setObj.transform.localPosition = new Vector3(-500, 214, 0);
		playObj.transform.localPosition = new Vector3(500,210.3f, 0);
	}
	//stage
	public void levelShowPlay() {
		// The level screen is placed off-screen at the right before its slide in.
		LevelS.levelScript.levelObj.SetActive(true);
		LevelS.levelScript.levelObj.transform.localPosition = new Vector3(800, 0, 0);
		// Runs on UIManager.Instance like the weapon coroutines, and waits for every flag except
		// levelComplete.
		UIManager.Instance.StartCoroutine(levelShow());
	}
	public void levelHidePlay() {
		UIManager.Instance.StartCoroutine(levelHide());
	}
	/// <summary>
	/// When the other flags are all true, it clears levelComplete and slides the level screen to
	/// the centre. Move restores the flag when the slide ends.
	/// </summary>
	IEnumerator levelShow() {
		yield return 1f;
		while (true) {
			if (UIManager.Instance.menuComplete && UIManager.Instance.weaponComplete && UIManager.Instance.setComplete
				 && UIManager.Instance.mapComplete && UIManager.Instance.shopComplete && UIManager.Instance.defneseComplete
				 && UIManager.Instance.storeComplete) {
				UIManager.Instance.levelComplete = false;
				StartCoroutine(Move(LevelS.levelScript.levelObj, Vector3.zero));
				break;
			}
			else {
				yield return 1f;
			}
		}
	}
	IEnumerator levelHide() {
		yield return 1f;
		while (true) {
			if (UIManager.Instance.menuComplete && UIManager.Instance.weaponComplete && UIManager.Instance.setComplete
				 && UIManager.Instance.mapComplete && UIManager.Instance.shopComplete && UIManager.Instance.defneseComplete
				 && UIManager.Instance.storeComplete) {
				UIManager.Instance.levelComplete = false;
				StartCoroutine(Move(LevelS.levelScript.levelObj, new Vector3(-800, 0, 0)));
				break;
			}
			else {
				yield return 1f;
			}
		}
	}
	//滑动
	IEnumerator Move(GameObject obj, Vector3 Pos) {
		// Interpolates from the starting position to Pos over about one third of a second,
		// whatever the frame rate, then runs per-object bookkeeping.
		float t = 0;
		Vector3 oldPos = obj.transform.localPosition;
		while (t < 1f) {
			yield return 1f;
			// t grows by three times the frame time. At 60 fps it rises about 0.05 per frame, so
			// the slide takes about 20 frames.
			t = t + Time.deltaTime * 3;
			// Vector3.Lerp clamps t to 1, so an overshoot on the last frame still lands exactly on
			// Pos.
			obj.transform.localPosition = Vector3.Lerp(oldPos, Pos, t);
		}
		// Only objects that match one of the branches below update a completion flag. Others, such
		// as the individual navigation buttons, move without any bookkeeping.
		if (obj == topObj) {
			UIManager.Instance.storeComplete = true;
			// A target x of −810 is taken to mean a hide. Exact float comparison works because Pos
			// is the same literal the hide passed in.
			if (Pos.x == -810) {
				storeObj.SetActive(false);
			}
		}
		else if (obj == ACHVObj) {
			UIManager.Instance.storeComplete = true;
		}
		else if (obj == defense) {
			UIManager.Instance.defneseComplete = true;
			if (Pos.x == -800) {
				// After leaving to the left, defense is moved back to its right-hand start and
				// deactivated, ready for the next show.
				defense.transform.localPosition = new Vector3(750, -44.31f, 0);
				defense.SetActive(false);
			}
		}
		else if (obj == map) {
			UIManager.Instance.mapComplete = true;
			if (Pos.x == -800) {
				map.SetActive(false);
				// The map is parked at x 600; mapShowPlay moves it to 800 before each show anyway.
				map.transform.localPosition = new Vector3(600, -24.2f, 0);
			}

		}
		else if (obj == weaponLeftObj) {
			UIManager.Instance.weaponComplete = true;
			// The left half's arrival at −450 ends the weapon hide: the panel is deactivated and
			// both halves go back to their start positions.
			if (Pos.x == -450) {
				weapon.SetActive(false);
				weaponRightObj.transform.localPosition = new Vector3(450, 0, 0);
				weaponLeftObj.transform.localPosition = new Vector3(-450, 0, 0);
			}
		}
		else if (obj == set) {
			UIManager.Instance.setComplete = true;
			if (Pos.x == -700) {
				set.transform.localPosition = new Vector3(700, 0, 0);
				set.SetActive(false);
			}
		}
		else if (obj == LevelS.levelScript.levelObj) {
			UIManager.Instance.levelComplete = true;
			if (Pos.x == -800) {
				LevelS.levelScript.levelObj.SetActive(false);
			}
		}
		else if (obj == shop)
		{
			UIManager.Instance.shopComplete = true;
			if (Pos.x == -700)
			{
				shop.transform.localPosition = new Vector3(700, 0, 0);
				shop.SetActive(false);
			}
		}
		
	}
	/// <summary>
	/// Same timing as Move, but changes localScale and updates no completion flag.
	/// </summary>
	IEnumerator Scale(GameObject obj, Vector3 scale) {
		float t = 0;
		Vector3 size = obj.transform.localScale;
		while (t < 1f) {
			yield return 1f;
			t = t + Time.deltaTime * 3;
			obj.transform.localScale = Vector3.Lerp(size, scale, t);
		}

	}
	#endregion

}
