// Stand-in for the Unity Ads SDK: an ad is always ready; showing one plays no video, says which
// placement it showed, and reports the ad as watched to the end.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool IsReady(string placementId) {
			return true;
		}

		public static void Show(string placementId, ShowOptions showOptions) {
			Debug.Log("Unity Ads video shown: " + placementId);
			showOptions.resultCallback(ShowResult.Finished);
		}
	}
}
