// Stand-in for the Unity Ads service (UnityEngine.Advertisements), which is not rebuilt: an ad is
// ready once Initialize has run, and showing one prints a line.
using System;

namespace UnityEngine.Advertisements
{
	public class ShowOptions
	{
	}

	public static class Advertisement
	{
		/// <summary>Set by Initialize; kept for the whole run, as the service keeps it.</summary>
		public static bool isInitialized;

		public static bool isSupported { get { return true; } }

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
			Console.WriteLine("ads set up for " + gameId);
		}

		public static bool IsReady(string placementId)
		{
			return isInitialized;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("ad shows in " + (placementId ?? "the default placement"));
		}
	}
}
