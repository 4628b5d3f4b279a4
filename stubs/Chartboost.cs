// Stand-in for the Chartboost ad plug-in (Prime31): an interstitial is cached on request and showing
// one prints a line. The service never calls back, so the events are never raised.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public static class Chartboost
	{
		static HashSet<string> cached = new HashSet<string>();

		public static event Action<string, string> didFailToCacheInterstitialEvent;
		public static event Action<int> didCompleteRewardedVideoEvent;
		public static event Action<string, string> didFinishRewardedVideoEvent;
		public static event Action<string, string> didFailToLoadRewardedVideoEvent;

		public static void init(string androidAppId, string androidSignature, string iosAppId, string iosSignature, bool shouldRequestInterstitialsInFirstSession) { }

		public static void cacheInterstitial(string location) { cached.Add(location); }

		public static bool hasCachedInterstitial(string location) { return cached.Contains(location); }

		public static void showInterstitial(string location) { Console.WriteLine("ad: interstitial"); }
	}
}
