using ChartboostSDK;
using UnityEngine;

/// <summary>
/// Interstitial ads: Chartboost's, cached at start, and AdMob's through the Android side.
/// </summary>
public class Ads : MonoBehaviour {
	public static Ads ads;
	public static bool HasPlayedGame;

	private void Awake() {
		ads = this;
	}

	void Start() {
		Chartboost.cacheInterstitial(CBLocation.Default);
		Chartboost.cacheMoreApps(CBLocation.Default);
	}

	/// <summary>Shows a cached Chartboost interstitial; false when none is cached.</summary>
	public bool showChartboostOnly() {
		if (Chartboost.hasInterstitial(CBLocation.Default)) {
			Chartboost.showInterstitial(CBLocation.Default);
			return true;
		}
		return false;
	}

	public void showAdMobInterstitialOnly() {
		U3dCallAndroid.ShowAdMobInterstitial();
	}

	public void showAllAds() {
		showChartboostOnly();
		showAdMobInterstitialOnly();
	}
}
