/*
 * Switches the menu scene between the main menu and the level map, and starts the first-run demo
 * level.
 */
using UnityEngine;

public class MnLevelMap : Singleton<MnLevelMap>{
	
	public GameObject mainMenu;
	public GameObject map;
	public UIHelper helper;
	public GameObject unlockAllCars;
	public FreeLevelButton freeModeButton;
	public LevelButton[] levelButtons;
	
	//***********************************************
	protected override void Awake () {
		base.Awake ();
		Setup ();
	}
	public void Setup() {
		// The static justStarted flag shows the main menu only on the first setup after launch and
		// is then cleared, so later visits open the map directly.
		if (!MnGameUI.justStarted) {
			MapMenu ();
		} else {
			MnGameUI.justStarted = false;
			MainMenu ();
		}
		unlockAllCars.SetActive(!Singleton<MnPlayer>.ins.playerSave.uCars);
        Singleton<MnUltimate>.ins.LoadAd();
	}
	//***********************************************
	public void MainMenu(){
		Singleton<MnGameUI>.ins.Clean();
		Map (false);
	}
	//***********************************************
	public void MapMenu(){
		Singleton<MnGameUI>.ins.Clean();
		Map (true);
	}
	//***********************************************
	private void Map (bool value){
		map.SetActive(value);
		mainMenu.SetActive(!value);
		Singleton<MnGameUI>.ins.SetMapButton(!value);
	}
	//***********************************************
	public void MenuStart(){
		// Until the demo is played, this loads level index 4 and marks the demo played, doing
		// nothing if isCarOK fails; afterwards it goes to level select.
		if(!Singleton<MnPlayer>.ins.levelSave.demoPlayed){
			if(Singleton<MnAssets>.ins.isCarOK()){
				Singleton<MnPlayer>.ins.levelSave.demoPlayed = true;
				Singleton<MnPlayer>.ins.levelSave.Save();
				Singleton<MnLoader>.ins.LoadLevel (4, true);
			}
		}else{
			helper.MapButton ();
		}
	}
	//*********************************************** 
}
