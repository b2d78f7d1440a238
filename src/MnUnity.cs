/*
 * Initializes Unity Ads and five seconds later tries the "splash" placement, retrying every second
 * until it is ready; debug mode skips both ad kinds. TryShowRewarded grants the reward through
 * AddMoney with its popup only when the video finishes.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MnUnity : Singleton<MnUnity>
{
	bool isDefaultShown = false;
	
	void Start()
	{
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", MnDebug.ins.debugMode);
		Invoke("TryShowDefault", 5f);
	}
	
	public bool IsAdReady(string zone)
	{
		return Advertisement.IsReady(zone);
	}
	
	public void TryShowDefault()
	{
		if(MnDebug.ins.debugMode)
		{
			return;
		}
		
		if(IsAdReady("splash"))
		{
			// isDefaultShown is set in the result callback, so once a splash result has come back,
			// later calls no longer show it.
			if(!isDefaultShown)
			{
				ShowOptions options = new ShowOptions();
				options.resultCallback = (result => 
				{ 
					isDefaultShown = true;
				});	
				
				Advertisement.Show("splash", options);
			}
		}
		else
		{
			Invoke("TryShowDefault", 1f);
		}
	}
	
	public void TryShowRewarded(int reward)
	{
		if(MnDebug.ins.debugMode)
		{
			return;
		}
		
		// No retry here: when the zone is not ready, the call does nothing.
		if(IsAdReady("rewardedVideoZone"))
		{
			ShowOptions options = new ShowOptions();
			options.resultCallback = (result => 
			{ 
				if(result == ShowResult.Finished)
				{
					MnPlayer.ins.AddMoney(reward, true); 
				}
			});	
			
			Advertisement.Show("rewardedVideoZone", options);
		}
	}
}
