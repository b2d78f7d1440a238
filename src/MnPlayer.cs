/*
 * Owns the player's three save objects: Awake gives a random default name, loads all saves, then
 * applies the first-run language and the quality level. Save writes playerSave and profile and
 * also runs on quit; levelSave is written by SetScore. AddMoney and SetScore change saved data and
 * refresh the UI or leaderboard.
 */
using UnityEngine;
using System.Collections.Generic;

public class MnPlayer : Singleton<MnPlayer>
{
	public PlayerSave playerSave;
	public Profile profile;
	public LevelSave levelSave;
	
	void Awake()
	{
		base.Awake();
		// The random name is only a fallback that Load replaces when a PlayerSave is stored; e.g.
		// 48213 gives "GS48213".
		playerSave.pName = "GS" + Random.Range(0, 1000000);
		
		Load();
		
		SetInitialLanguage();
		SetQualityLevel();
	}
	
	void OnApplicationQuit()
	{
		Save();
	}
	
	public void Save()
	{
		playerSave.Save();
		profile.Save();
	}
	
	public void Load()
	{
		// A resetGame flag of 1 wipes both stores and rebuilds car saves before loading;
		// PlayerPrefs.DeleteAll also removes the flag itself, so the wipe happens once.
		if(PlayerPrefs.GetInt("resetGame") == 1)
		{
			StPlayerPrefs.DeleteAll();
			PlayerPrefs.DeleteAll();
			MnAssets.ins.LoadSaves();
		}
		
		// Each Load returns the instance it was called on, so these assignments keep the same
		// objects.
		playerSave = playerSave.Load();
		profile = profile.Load();
		levelSave = levelSave.Load();
	}
	
	public void ResetGame()
	{
	}

	public bool AddMoney(int value, bool isPopUp = false)
	{
		MnDebug.Log("AddMoney: " + value);
		
		bool isEnough = false;
		
		// Negative values are costs: with money 300, AddMoney(-500) fails, leaves money unchanged
		// and shows the popup that opens the store, while AddMoney(-200) leaves 100.
		if(playerSave.money + value >= 0)
		{
			playerSave.money += value;
			playerSave.Save();
		
			MnGeneralAudio.ins.coinShot.Play();

			isEnough = true;
		}
		
		else
		{
			var accepts = new List<EventDelegate>();
			
			EventDelegate.Set(accepts, delegate 
			{
				MnGameUI.ins.storeUI.SetActive(true);
			});
			
			MnPopup.ins.Show(accepts);
			MnPopup.ins.headerLabel.text = Localization.Get("infoNotEnoughCash0");
			MnPopup.ins.infoLabel.text = Localization.Get("infoNotEnoughCash1");
			MnPopup.ins.acceptLabel.text = Localization.Get("store");
			MnPopup.ins.headerLabel.color = Color.red;

			isEnough = false;
		}
		
		// This popup follows, and does not depend on, the money check; it sets the popup labels
		// again.
		if(isPopUp)
		{
			MnPopup.ins.Show();
			MnPopup.ins.headerLabel.text = Localization.Get("okMoney");
			MnPopup.ins.infoLabel.text = "+$" + value;
		}

		MnGameUI.ins.UpdateAll();
		
		return isEnough;
	}

	public void SetScore(int mission, int score)
	{
		// A score equal to the stored best is also saved, and the leaderboard gets every score
		// while connected, not only new bests; e.g. best 120, score 100 for mission 3 is not
		// stored but is submitted to "Mission_3".
		if(score >= ArrayEx.Get<int>(MnPlayer.ins.levelSave.score, mission))
		{
			ArrayEx.Set<int>(ref MnPlayer.ins.levelSave.score, mission, score, true);
			MnPlayer.ins.levelSave.Save();
		}
		
		if(UM_GameServiceManager.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
		{
			UM_GameServiceManager.Instance.SubmitScore("Mission_" + mission, score);
		}
	}
	
	public void SetQualityLevel()
	{
		if(PlayerPrefs.GetInt("qualitySet", 0) == 0)
		{
			// Until the player picks a quality (qualitySet still 0), the name at MnQuality's
			// autoLevel index replaces the saved quality.
			playerSave.quality = QualitySettings.names[MnQuality.ins.autoLevel];
		}
		
		MnQuality.ins.SetQualityLevelNow(MnQuality.ins.GetQualityLevel(playerSave.quality));
		
		// An autoLevel of 0 shows the low-device notice on every launch, since Awake calls this
		// each time.
		if(MnQuality.ins.autoLevel == 0)
		{
			MnPopup.ins.Show();
			MnPopup.ins.headerLabel.text = Localization.Get("infoLowDevice");
			MnPopup.ins.infoLabel.text = Localization.Get("infoLowDeviceContinue");
		}
	}
	
	public void SetInitialLanguage()
	{
		MnDebug.Log(Application.systemLanguage.ToString().ToUpper());

		// Runs once: langSet becomes 1 before matching. The upper-cased system language name is
		// compared with Localization.knownLanguages; with no match the first known language is
		// used and a warning is logged.
		if(PlayerPrefs.GetInt("langSet", 0) == 0)
		{
			PlayerPrefs.SetInt("langSet", 1);
			var systemLanguage = Application.systemLanguage.ToString().ToUpper();

			var languageIndex = -1;
			string[] knownLanguages = Localization.knownLanguages;

			if(languageIndex == -1) 
			{
				for(var i = 0; i < knownLanguages.Length; ++i)
				{
					if(knownLanguages[i] == systemLanguage)
					{
						languageIndex = i;
						Localization.language = knownLanguages[i];
						break;
					}
				}
			}

			if(languageIndex == -1) 
			{
				languageIndex = 0;
				Localization.language = knownLanguages[0];

				Debug.LogWarning("Language not found: " + systemLanguage);
			}
		}
	}
}
