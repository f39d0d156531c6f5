using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The rewarded video: watched to the end, it gives the player coins.
/// </summary>
public class UnityAds : MonoBehaviour {
	public static UnityAds unityads;
	public const int rewardCoins = 100;

	private void Awake() {
		unityads = this;
	}

	public void ShowRewordAds() {
		if (Advertisement.IsReady("rewardedVideo")) {
			Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
		}
	}

	void HandleShowResult(ShowResult result) {
		if (result == ShowResult.Finished) {
			PlayerRManager.player.coins += rewardCoins;
			Store.storeScript.UpdateStore();
		}
	}
}
