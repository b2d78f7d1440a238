/*
 * Tracks interstitial readiness through UM_AdManager events: a load sets adReady, while a load
 * failure or closing clears it, so LoadAd has to run again before the next ShowAd can succeed.
 */
using UnityEngine;

public class MnUltimate : Singleton<MnUltimate>
{
	public bool adReady = false;
	
	void Start()
	{
		UM_AdManager.OnInterstitialLoaded += HandleOnInterstitialLoaded;
		UM_AdManager.OnInterstitialLoadFail += HandleOnInterstitialLoadFail;
		UM_AdManager.OnInterstitialClosed += HandleOnInterstitialClosed;
		
		UM_AdManager.Init();
	}
	
	public void LoadAd()
	{
		UM_AdManager.LoadInterstitialAd();
	}
	
	// Time and audio stay paused until HandleOnInterstitialClosed.
	public bool ShowAd()
	{
		// Returns false without pausing anything when no interstitial is loaded.
		if(!adReady)
		{
			return false;
		}
		
		Time.timeScale = 0f;
		AudioListener.pause = true;
		UM_AdManager.ShowInterstitialAd();
		return true;
	}

	void HandleOnInterstitialClosed()
	{
		MnDebug.Log("HandleOnInterstitialClosed");
		
		adReady = false;
		Time.timeScale = 1f;
		AudioListener.pause = false;
	}
	
	void HandleOnInterstitialLoadFail()
	{
		MnDebug.Log("HandleOnInterstitialLoadFail");
		adReady = false;
	}
	
	void HandleOnInterstitialLoaded()
	{
		MnDebug.Log("HandleOnInterstitialLoaded");
		adReady = true;
	}
}
