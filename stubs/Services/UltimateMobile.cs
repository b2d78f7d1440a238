// Stand-in for Ultimate Mobile (UM_*): game services, interstitial ads, billing that answers unpaid, sharing.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum UM_ConnectionState { UNDEFINED, CONNECTED }

public class UM_GameServiceManager {
	public static UM_GameServiceManager instance = new UM_GameServiceManager();
	public static UM_GameServiceManager Instance { get { return instance; } }
	public static Action OnPlayerConnected;
	public static Action OnPlayerDisconnected;

	public UM_ConnectionState ConnectionSate = UM_ConnectionState.UNDEFINED;
	// Scores sent, by leaderboard.
	public Dictionary<string, long> scores = new Dictionary<string, long>();

	/// <summary>
	/// Connects inside the call and raises OnPlayerConnected every time, where a real sign-in
	/// answers later and can fail.
	/// </summary>
	public void Connect () {
		ConnectionSate = UM_ConnectionState.CONNECTED;
		if (OnPlayerConnected != null) OnPlayerConnected();
	}
	public void SubmitScore (string leaderBoardId, long score) {
		Debug.Log("Score sent: " + leaderBoardId + " " + score);
		scores[leaderBoardId] = score;
	}
}

//****
// An interstitial loads on the next frame, as a network answers later, and closes at once (it is "shown" inside
// ShowInterstitialAd).
public static class UM_AdManager {
	public static Action OnInterstitialLoaded;
	public static Action OnInterstitialLoadFail;
	public static Action OnInterstitialClosed;

	public static void Init () { }
	public static void LoadInterstitialAd () { Engine.answers += () => { if (OnInterstitialLoaded != null) OnInterstitialLoaded(); }; }
	public static void ShowInterstitialAd () {
		Debug.Log("Interstitial shown");
		if (OnInterstitialClosed != null) OnInterstitialClosed();
	}
}

//****
public class UM_BaseResult { public bool IsSucceeded; }
public class UM_BillingConnectionResult { public bool isSuccess; }
public class UM_InAppProduct { public string id; }
public class UM_PurchaseResult { public bool isSuccess; public UM_InAppProduct product; }

// Billing connects but nothing is paid: a purchase fails and a restore restores nothing.
public class UM_InAppPurchaseManager {
	public static UM_InAppPurchaseManager instance = new UM_InAppPurchaseManager();
	public static Action<UM_BillingConnectionResult> OnBillingConnectFinishedAction;
	public static Action<UM_PurchaseResult> OnPurchaseFlowFinishedAction;
	public static Action<UM_BaseResult> OnPurchasesRestoreFinishedAction;

	public bool IsInited;

	public void Init () {
		IsInited = true;
		if (OnBillingConnectFinishedAction != null) OnBillingConnectFinishedAction(new UM_BillingConnectionResult { isSuccess = true });
	}
	public void Purchase (string productId) {
		Debug.Log("Purchase not paid: " + productId);
		if (OnPurchaseFlowFinishedAction != null) OnPurchaseFlowFinishedAction(new UM_PurchaseResult { isSuccess = false, product = new UM_InAppProduct { id = productId } });
	}
	public void RestorePurchases () {
		if (OnPurchasesRestoreFinishedAction != null) OnPurchasesRestoreFinishedAction(new UM_BaseResult { IsSucceeded = false });
	}
}

//****
public static class UM_ShareUtility {
	/// <summary>
	/// Only logs the text; no share dialog opens.
	/// </summary>
	public static void TwitterShare (string status) { Debug.Log("Twitter share: " + status); }
}
