// Stand-in for the Chartboost ad SDK: keeps the cached interstitials by location and prints a line for each one
// shown. No network.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Chartboost {

	public static class CBBinding {

		static HashSet<string> cached = new HashSet<string>();

		public static void init () { }
		public static void forceOrientation (ScreenOrientation orientation) { }
		public static bool hasCachedInterstitial (string location) => cached.Contains(location);
		public static void cacheInterstitial (string location) => cached.Add(location);

		public static void showInterstitial (string location) {
			cached.Remove(location);
			Console.WriteLine("Chartboost: interstitial ad shown");
		}
	}
}
