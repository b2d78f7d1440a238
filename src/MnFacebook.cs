/*
 * Wraps SPFacebook login: Login subscribes OnAuth and starts auth; when logged in, OnAuth stores
 * facebookLogin = 1 and chains LoadUserData, then LoadProfileImage, which puts the name and
 * picture into MnPlayer and saves. Each handler unsubscribes itself first, so a subscription lasts
 * for one completion. Logout clears the pref and fbLog and saves. LikePage and Share have empty
 * bodies.
 */
using UnityEngine;

public class MnFacebook : Singleton<MnFacebook>
{
	void Start()
	{
		SPFacebook.Instance.Init();
	}
	
	public void Login()
	{
		SPFacebook.OnAuthCompleteAction += OnAuth;
		SPFacebook.Instance.Login();
	}
	
	public void Logout()
	{
		SPFacebook.OnLogOut += OnLogout;
		SPFacebook.Instance.Logout();
	}
	
	void LoadUserData()
	{
		SPFacebook.OnUserDataRequestCompleteAction += OnUserDataLoaded;
		SPFacebook.Instance.LoadUserData();
	}
	
	void LoadProfileImage()
	{
		SPFacebook.Instance.userInfo.OnProfileImageLoaded += ProfileImageLoaded;
		SPFacebook.Instance.userInfo.LoadProfileImage(FB_ProfileImageSize.normal);
	}
		
	public void LikePage()
	{
	}
	
	public void Share()
	{
	}
	
	void OnAuth(FB_LoginResult result) 
	{
		SPFacebook.OnAuthCompleteAction -= OnAuth;

		// A failed login returns before touching the profile or the UI.
		if(!result.IsSucceeded) 
		{
			return;
		}
		
		MnPlayer.ins.profile.fbLog = SPFacebook.Instance.IsLoggedIn;
		
		if(MnPlayer.ins.profile.fbLog)
		{
			PlayerPrefs.SetInt("facebookLogin", 1);
			LoadUserData();
		}

		MnGameUI.ins.UpdateAll();
		MnDebug.Log("OnAuth: " + MnPlayer.ins.profile.fbLog);
	}
	
	void OnLogout()
	{
		SPFacebook.OnLogOut -= OnLogout;
		PlayerPrefs.SetInt("facebookLogin", 0);
		MnPlayer.ins.profile.fbLog = false;
		
		MnPlayer.ins.Save();
		MnGameUI.ins.UpdateAll();
		MnDebug.Log("OnLogout");
	}
	
	void OnUserDataLoaded(FB_Result result) 
	{
		SPFacebook.OnUserDataRequestCompleteAction -= OnUserDataLoaded;
		
		if(result.IsSucceeded) 
		{
			// The name goes into playerSave but is only written to storage when ProfileImageLoaded
			// calls MnPlayer.ins.Save, or on quit.
			MnPlayer.ins.playerSave.pName = SPFacebook.instance.userInfo.Name;
			LoadProfileImage();
		}
		
		MnDebug.Log("OnUserDataLoaded: " + result.IsSucceeded);
	}
	
	void ProfileImageLoaded(FB_UserInfo userInfo)
	{
		SPFacebook.Instance.userInfo.OnProfileImageLoaded -= ProfileImageLoaded;
		
		MnPlayer.ins.profile.SetProfilePicture(userInfo.GetProfileImage(FB_ProfileImageSize.normal));
		MnPlayer.ins.Save();

		MnGameUI.ins.UpdateAll();
		MnDebug.Log("ProfileImageLoaded");
	}
}
