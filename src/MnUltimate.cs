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
	}
	
	public bool ShowAd()
	{
		return false;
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
