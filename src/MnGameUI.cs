using UnityEngine;

// The persistent top bar: money, name, profile picture and the windows it opens.
public class MnGameUI : Singleton<MnGameUI> {

	public static bool justStarted = true;
	public UILabel moneyLabel;
	public UILabel nameLabel;
	public UI2DSprite profileSprite;
	public GameObject mapButton;
	public GameObject freesUI;
	public GameObject likeButton;
	public GameObject tweetButton;
	public GameObject storeUI;
	public GameObject unlockAllCarsUI;
	public TweenAlpha panelAlpha;
	//*************************************************
	void Start () {
		UpdateAll();
	}
	//*************************************************
	// The store is left as it is: UIHelper.Store toggles it after cleaning.
	public void Clean () {
		freesUI.SetActive(false);
		unlockAllCarsUI.SetActive(false);
		Singleton<MnSettings>.ins.settingsWindow.SetActive(false);
	}
	//*************************************************
	public void SetMapButton (bool value) {
		mapButton.SetActive(value);
	}
	//*************************************************
	public void UpdateAll () {
		moneyLabel.text = Singleton<MnPlayer>.ins.playerSave.money.ToString();
		nameLabel.text = Singleton<MnPlayer>.ins.playerSave.pName;
		Sprite picture = Singleton<MnPlayer>.ins.profile.pPicS;
		profileSprite.sprite2D = picture ? picture : Singleton<MnAssets>.ins.defaultSprite;
	}
	//*************************************************
	// Offers already taken (UIHelper's "facebookLike" and "tweetUs" flags) are hidden.
	public void FreesMenu () {
		Clean();
		likeButton.SetActive(PlayerPrefs.GetInt("facebookLike") == 0);
		tweetButton.SetActive(PlayerPrefs.GetInt("tweetUs") == 0);
		freesUI.SetActive(true);
	}
	//*************************************************
	public void RestorePurchase () {
		Singleton<MnPurchase>.ins.RestorePuchases();
	}
	//*************************************************
}
