using UnityEngine;

/// <summary>
/// Calls into the Android side: each method calls the Java method of the same name on the
/// current Unity activity.
/// </summary>
public class U3dCallAndroid {
	/// <summary>The device data that the Android side hands over, posted at login.</summary>
	public static string deviceData = "";

	static void CallActivity(string method, params object[] args) {
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		jc.GetStatic<AndroidJavaObject>("currentActivity").Call(method, args);
	}

	public static void rateGame() {
		CallActivity("rateGame");
	}

	public static void ShareOther() {
		CallActivity("ShareOther");
	}

	public static void OpenDownload(string package) {
		CallActivity("OpenDownload", package);
	}

	public static void ShowAchievementsRequested(int level) {
		CallActivity("ShowAchievementsRequested", level);
	}

	public static void ShowLeaderboardsRequested(int score, int board) {
		CallActivity("ShowLeaderboardsRequested", score, board);
	}

	public static void ShowAdMobInterstitial() {
		CallActivity("ShowAdMobInterstitial");
	}
}
