// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ads are fetched; a video is
// ready once the service is initialised, and showing one prints a line and reports it finished.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;
		public static bool allowPrecache;
		public static bool isSupported { get { return true; } }

		public static void Initialize(string appId, bool testMode)
		{
			initialized = true;
		}

		public static bool isReady(string zoneId = null)
		{
			return initialized;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			Console.WriteLine("ad: video");
			if(options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}
