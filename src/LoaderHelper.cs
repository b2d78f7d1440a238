/*
 * Methods that load the scene set by number or name, either through MnLoader's singleton or
 * directly with Application.LoadLevel.
 */
using UnityEngine;

public class LoaderHelper : MonoBehaviour {

	public int levelNo;
	public string levelName;

	public void LoadLevelNo(){
		MnLoader.ins.LoadLevel(levelNo);
	}

	public void LoadLevelName(){
		MnLoader.ins.LoadLevel(levelName);
	}
	
	public void LoadLevelNoU(){
		Application.LoadLevel(levelNo);
	}
	
	public void LoadLevelNameU(){
		Application.LoadLevel(levelName);
	}
}
