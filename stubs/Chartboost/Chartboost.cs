// Stand-in for the Chartboost ad SDK: interstitials and more-apps pages are cached per location,
// a cached one can be shown once, and showing it says what was shown. No ad network is reached.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation(string name) {
			this.name = name;
		}

		public override string ToString() {
			return name;
		}
	}

	public static class Chartboost {
		static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
		static readonly HashSet<CBLocation> moreApps = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location) {
			interstitials.Add(location);
		}

		public static bool hasInterstitial(CBLocation location) {
			return interstitials.Contains(location);
		}

		public static void showInterstitial(CBLocation location) {
			if (interstitials.Remove(location)) {
				Debug.Log("Chartboost interstitial shown at " + location);
			}
		}

		public static void cacheMoreApps(CBLocation location) {
			moreApps.Add(location);
		}

		public static bool hasMoreApps(CBLocation location) {
			return moreApps.Contains(location);
		}

		public static void showMoreApps(CBLocation location) {
			if (moreApps.Remove(location)) {
				Debug.Log("Chartboost more apps shown at " + location);
			}
		}
	}
}
