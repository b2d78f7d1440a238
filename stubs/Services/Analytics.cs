// Stand-in for OneSignal (push), GoogleAnalytics and GooglePlayManager: they record what they are asked.
using System.Collections.Generic;
using UnityEngine;

public static class OneSignal {
	public delegate void NotificationReceived (string message, Dictionary<string, object> additionalData, bool isActive);
	public static string appId;

	public static void Init (string appId, string googleProjectNumber, NotificationReceived handler) {
		Debug.Log("OneSignal set up: " + appId);
		OneSignal.appId = appId;
	}
}

//****
public static class GoogleAnalytics {
	// Screen names sent, in order.
	public static List<string> screenHits = new List<string>();
	public static class Client {
		public static void SendScreenHit (string screenName) {
			Debug.Log("Screen hit: " + screenName);
			screenHits.Add(screenName);
		}
	}
}

//****
public class GooglePlayManager {
	public static GooglePlayManager Instance { get; } = new GooglePlayManager();
	public void LoadLeaderBoards () { }
}
