/*
 * Shows the end-of-level result; both outcomes pause play, hide the control UI and set the
 * character portraits. A loss or the level-0 demo shows its panel and an ad at once. Other wins
 * run WinPanelAnim, which counts the reward lines up, pays the player, stores the score and then
 * reveals the menu buttons.
 */
using UnityEngine;
using System.Collections;

public class MnScorePanel : Singleton<MnScorePanel> {

	//*********************************************
	//Panels
	public GameObject demoPanel;
	public GameObject losePanel;
	public GameObject winPanel;
	//*********************************************
	//Lose Info
	public UI2DSprite [] characterSprites;
	//*********************************************
	//Win info
	public UILabel baseReward;
	public UILabel timeLabel;
	public UILabel timeReward;
	public UILabel penaltyLabel;
	public UILabel penaltyPrice;
	public UILabel totalReward;
	public UILabel totalScore;
	public GameObject videoButton;
	public GameObject buttonsMenu;	
	//*********************************************
	//Ad
	bool adShown;
	//*********************************************
	public void DisableAll(){
		demoPanel.SetActive (false);
		losePanel.SetActive (false);
		winPanel.SetActive (false);
	}
	//*********************************************
	public void CleanOthers () {
		Singleton<MnControlUI>.ins.controlUI.SetActive(false);
	}
	//*********************************************
	public void SetLosePanel () {
		Singleton<MnControlUI>.ins.PauseButton();
		Singleton<MnControlUI>.ins.pauseUI.SetActive(false);
		DisableAll ();
		CleanOthers();
		
		SetCharacterSprites (Singleton<MnAssets>.ins.questCharacterSprite);
		losePanel.SetActive (true);

		Singleton<MnUltimate>.ins.ShowAd();
	}
	//*********************************************
	public void SetWinPanel () {
        Singleton<MnControlUI>.ins.PauseButton();
		Singleton<MnControlUI>.ins.pauseUI.SetActive(false);
		DisableAll ();
		CleanOthers();
		
		SetCharacterSprites (Singleton<MnAssets>.ins.questCharacterSprite);
		// Level 0 skips the reward animation, so it pays nothing here.
		if(Singleton<MnPlayer>.ins.levelSave.curLevel == 0){
			demoPanel.SetActive(true);
			Singleton<MnUltimate>.ins.ShowAd();
		}else{
			StartCoroutine(WinPanelAnim());
		}
	}
	//*********************************************
	void SetCharacterSprites (Sprite sprite) {
		foreach( UI2DSprite visual in characterSprites) {
			visual.sprite2D = sprite;
			// Each portrait is resized to the sprite texture's pixel size.
			visual.SetDimensions(sprite.texture.width, sprite.texture.height);
		}
	}
	//*********************************************
	IEnumerator WinPanelAnim () {
		winPanel.SetActive (true);
		
		Singleton<MnGeneralAudio>.ins.coinLoop.Play();
		
		//base reward
		float timer = 0;
		float timer1 = 0;
		while(timer < 1){
			// Unscaled time keeps the count-up running whatever Time.timeScale is; Mathf.Lerp
			// clamps, so the last frame shows the exact target even when timer passes 1.
			timer += Time.unscaledDeltaTime;
			timer1 = timer / 1;
			baseReward.text = Mathf.Lerp(0 , MnLevel.ins.baseReward, timer1).ToString("F0");
			yield return new WaitForEndOfFrame();
		}
		//time //time reward
		timer = 0;
		timer1 = 0;
		while(timer < 1){
			timer += Time.unscaledDeltaTime;
			timer1 = timer / 1;
			timeLabel.text = Mathf.Lerp (0, MnLevel.ins.levelTime, timer1).ToString("F1") + " S";
			timeReward.text = Mathf.Lerp (0, MnLevel.ins.levelTime* MnLevel.ins.rewardForSecond, timer1).ToString("F0");
			yield return new WaitForEndOfFrame();
		}
		//penalty //penalty Reward
		timer = 0;
		timer1 = 0;
		while(timer < 1){
			timer += Time.unscaledDeltaTime;
			timer1 = timer / 1;
			penaltyLabel.text = Mathf.Lerp (0, MnLevel.ins.penalty, timer1).ToString("F0");
			// Each penalty costs 100.
			penaltyPrice.text = "-"+ Mathf.Lerp (0, MnLevel.ins.penalty * 100, timer1).ToString("F0");
			yield return new WaitForEndOfFrame();
		}

		//totalReward - totalScore
		timer = 0;
		timer1 = 0;
		// Example: base 100, 60 s at 10 per second and 2 penalties give 100 + 600 - 200 = 500
		// money and a score of 250; a negative total is clamped to 0.
		int totalMoney = Mathf.CeilToInt (MnLevel.ins.baseReward + 
		                                  (MnLevel.ins.levelTime * MnLevel.ins.rewardForSecond) - 
		                                  (MnLevel.ins.penalty * 100));
		if(totalMoney < 0){
			totalMoney = 0;
		}
		// The score is half the money rounded up, so 501 gives 251.
		int score = Mathf.CeilToInt (totalMoney * 0.5f);
		
		// The totals count up over two seconds instead of one.
		while(timer < 2){
			timer += Time.unscaledDeltaTime;
			timer1 = timer / 2;
			totalScore.text = Mathf.Lerp (0, score, timer1).ToString("F0");
			totalReward.text = Mathf.Lerp (0, totalMoney, timer1).ToString("F0");
			yield return new WaitForEndOfFrame();
		}
		
		// Money and score are granted only once the count-up finishes.
		Singleton<MnPlayer>.ins.AddMoney(totalMoney, false);
		
		Singleton<MnGeneralAudio>.ins.coinLoop.Stop();
		Singleton<MnPlayer>.ins.SetScore(Singleton<MnPlayer>.ins.levelSave.curLevel, score);
		
		
		//ad
		TryShowAd ();
		
		// The video and menu buttons appear 0.5 unscaled seconds after the ad attempt.
		yield return StartCoroutine(CoroutineUtils.WaitForUnscaledSeconds(0.5f));
		
		videoButton.SetActive (true);
		buttonsMenu.SetActive (true);
		
		yield return null;
		

	}
	//*********************************************
	bool TryShowAd () {
		if(!adShown){
			adShown = Singleton<MnUltimate>.ins.ShowAd();
		}
	    return adShown;
	}
	//*********************************************
}
