// Stand-in for the Facebook plug-in (SPFacebook, FB_*): a local user (env FACEBOOK_USER, default "Player") always signs in.
using System;
using UnityEngine;

public enum FB_ProfileImageSize { normal }

public class FB_Result { public bool IsSucceeded; }
public class FB_LoginResult : FB_Result { }

public class FB_UserInfo {
	public string Name;
	public event Action<FB_UserInfo> OnProfileImageLoaded;
	Texture2D mImage;

	public FB_UserInfo (string name) { Name = name; }
	// The picture is a blank texture.
	public void LoadProfileImage (FB_ProfileImageSize size) {
		mImage = new Texture2D(100, 100);
		if (OnProfileImageLoaded != null) OnProfileImageLoaded(this);
	}
	public Texture2D GetProfileImage (FB_ProfileImageSize size) { return mImage; }
}

public class SPFacebook {
	public static SPFacebook instance = new SPFacebook();
	public static SPFacebook Instance { get { return instance; } }
	public static Action<FB_LoginResult> OnAuthCompleteAction;
	public static Action OnLogOut;
	public static Action<FB_Result> OnUserDataRequestCompleteAction;

	public bool IsLoggedIn;
	public FB_UserInfo userInfo;

	public void Init () { }
	public void Login () {
		IsLoggedIn = true;
		if (OnAuthCompleteAction != null) OnAuthCompleteAction(new FB_LoginResult { IsSucceeded = true });
	}
	public void Logout () {
		IsLoggedIn = false;
		userInfo = null;
		if (OnLogOut != null) OnLogOut();
	}
	/// <summary>
	/// Answers inside the call, where the plug-in answers after a network request; when logged out
	/// it reports failure.
	/// </summary>
	public void LoadUserData () {
		if (IsLoggedIn) {
			string name = Environment.GetEnvironmentVariable("FACEBOOK_USER");
			userInfo = new FB_UserInfo(string.IsNullOrEmpty(name) ? "Player" : name);
		}
		if (OnUserDataRequestCompleteAction != null) OnUserDataRequestCompleteAction(new FB_Result { IsSucceeded = IsLoggedIn });
	}
}
