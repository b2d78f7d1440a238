// Stand-in for Unity Ads (UnityEngine.Advertisements): always ready; a shown ad finishes at once.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		/// <summary>
		/// Empty; Unity Ads starts its service for the given game ID.
		/// </summary>
		public static void Initialize (string appId, bool testMode = false) { }
		public static bool IsReady (string placementId = null) { return true; }
		public static void Show (string placementId = null, ShowOptions options = null) {
			Debug.Log("Ad shown: " + placementId);
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}
