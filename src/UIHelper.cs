/*
 * Button handlers that forward clicks to the game's singletons: menus and store panels, reward
 * actions, level replay and loading the level-select scene.
 */
using UnityEngine;

public class UIHelper : MonoBehaviour {

	//********************************************************  
	//Free btn
	public void FreesMenu () {
		Singleton<MnGameUI>.ins.FreesMenu();
	}
	//********************************************************  
	//UnlockAllCarsMenu
	public void UnlockAllCarsMenu () {
		Singleton<MnGameUI>.ins.unlockAllCarsUI.SetActive(true);
	}
	public void WatchVideo() {
		Singleton<MnUnity>.ins.TryShowRewarded(1000);
	}
	public void FacebookLike() {
		Application.OpenURL("fb://page/1000000000000000");
		// Sets a PlayerPrefs flag for the like, grants 750 money and reopens the frees menu;
		// TweetUs does the same with its own flag.
		PlayerPrefs.SetInt("facebookLike", 1);
		Singleton<MnPlayer>.ins.AddMoney (750, true);
		FreesMenu ();
	}
	public void TweetUs() {
		UM_ShareUtility.TwitterShare(Localization.Get("tweetPush"));
		PlayerPrefs.SetInt("tweetUs", 1);
		Singleton<MnPlayer>.ins.AddMoney (750, true);
		FreesMenu ();
	}
	public void Store () {
		Singleton<MnGameUI>.ins.Clean();
		// Clean runs first, then the store panel toggles from its own active state.
		Singleton<MnGameUI>.ins.storeUI.SetActive(!Singleton<MnGameUI>.ins.storeUI.activeSelf);
	}
	public void RestorePurchase () {
		Singleton<MnGameUI>.ins.RestorePurchase();
	}
	public void Again () {
		// Replaying copies curLevel into nextLevel, which MnScene.Awake reads when the level
		// loads; nothing happens if isCarOK fails.
		if(Singleton<MnAssets>.ins.isCarOK()){
			Singleton<MnPlayer>.ins.levelSave.nextLevel = Singleton<MnPlayer>.ins.levelSave.curLevel;
			Singleton<MnPlayer>.ins.levelSave.Save();
			Singleton<MnLoader>.ins.LoadLevel (4, true);
		}
	}
	//********************************************************
	//Map UI
	public void LevelSelect () {
		MapButton();
	}
	//********************************************************
	//Main UI
	public void GarageButton () {
	}
	//********************************************************
	public void SettingsButton () {
		Singleton<MnGameUI>.ins.Clean();
		Singleton<MnSettings>.ins.settingsWindow.SetActive(true);
	}
	//********************************************************
	public void FacebookConnect () {
		Singleton<MnFacebook>.ins.Login ();
	}
	//********************************************************  

	//**************************************************************** 
	//MAP POPUP  
	public void MapButton () {
		// Loads the level-select scene by name rather than by index.
		Singleton<MnLoader>.ins.LoadLevel ("2_LevelSelect", true);
	}
	//********************************************************   
	public void BackButton () {
		// Returns to the main menu inside the level map scene.
		Singleton<MnLevelMap>.ins.MainMenu();
	}
	//********************************************************  
}
