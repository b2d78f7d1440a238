/*
 * Reconnects the game service one second after Start when the GameServiceLogin pref is 1, and
 * keeps that pref in step with connect and disconnect events; on connect it also asks
 * GooglePlayManager to load leaderboards.
 */
using UnityEngine;

public class MnGameService : Singleton<MnGameService>
{
	void Start()
	{
		UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
		UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;
		Invoke("LateLogin", 1f);
	}
	
	void LateLogin()
	{
		if(PlayerPrefs.GetInt("GameServiceLogin") == 1)
		{
			GameServiceLogin();
		}
	}
	
	/// <summary>
	/// Static, so it can be called without a reference to the instance.
	/// </summary>
	public static void GameServiceLogin()
	{
		MnDebug.Log("GameServiceLogin");
		UM_GameServiceManager.instance.Connect();
	}
	
	void OnPlayerConnected()
	{
		MnDebug.Log("GameService Connected");
		
		PlayerPrefs.SetInt("GameServiceLogin", 1);
		GooglePlayManager.Instance.LoadLeaderBoards();
	}
	
	void OnPlayerDisconnected()
	{
		MnDebug.Log("GameService Disconnected");
		
		PlayerPrefs.SetInt("GameServiceLogin", 0);
	}
}
