// Stand-in for the Unity Ads service (an ad service, not rebuilt): ads are ready once initialised,
// and Show reports the viewer's result at once. Nothing is shown.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static bool initialized;

		/// <summary>What the viewer does with the next ads: Finished unless a test sets another.</summary>
		public static ShowResult viewerResult = ShowResult.Finished;

		/// <summary>How many ads were shown.</summary>
		public static int shown { get; private set; }

		public static void Initialize(string gameId, bool testMode) { initialized = true; }
		public static bool IsReady() { return initialized; }
		public static bool IsReady(string placementId) { return initialized; }
		public static void Show() { Show("video", null); }

		public static void Show(string placementId, ShowOptions showOptions)
		{
			shown++;
			Debug.Log("Unity ad shown: " + placementId);
			showOptions?.resultCallback?.Invoke(viewerResult);
		}

		internal static void Reset()
		{
			initialized = false;
			viewerResult = ShowResult.Finished;
			shown = 0;
		}
	}
}
