using UnityEngine;

/// <summary>
/// The level panel: it opens from the store, picks the level to play and goes back to the map.
/// </summary>
public class LevelS : MonoBehaviour {
	public static LevelS levelScript;
	public GameObject levelObj;

	private void Awake() {
		levelScript = this;
	}

	public void ShowLevelS(bool bShow) {
		if (bShow) {
			//隐藏打开的商店界面
			Store.storeScript.ShowStore(false, GameState.LEVEL);
			GameR.SetGameState(GameState.LEVEL);
			Store.storeScript.levelShowPlay();
		}
		else {
			Store.storeScript.levelHidePlay();
		}
	}

	public void LevelBtnResponse() {
		if ("Back".Equals(BtnClick.btnname)) {
			// Showing the map tab also hides the level panel.
			Store.storeScript.ShowStore(true, GameState.MAP);
		}
		else if (BtnClick.btnname.StartsWith("Level")) {
			GangsterManagerS.curSelectLevel = int.Parse(BtnClick.btnname.Replace("Level", ""));
		}
	}
}
