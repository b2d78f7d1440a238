/*
 * Singleton that shows a loading screen and loads a scene by number or name, either directly or
 * through a coroutine that keeps the new scene inactive until the shown progress reaches 100. When
 * a level finishes loading, the screen is hidden and the game unpaused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MnLoader : Singleton<MnLoader> {
	
	AsyncOperation asyncLoad;
	public float progress;
	public bool loadAsync=true;
	
	public GameObject loadingScreens;
	
	public UILabel label;
	public UISprite sprite;
	
	public void LoadLevel(int val,bool showDefault=true){
		SetLoadingScreen(showDefault);
		
		if(loadAsync){
			StartCoroutine(LoadLevelAsync(val));
		}
		else{
			Application.LoadLevel(val);
		}
	}
	
	public void LoadLevel(string val,bool showDefault=true){
		SetLoadingScreen(showDefault);
		
		if(loadAsync){
			StartCoroutine(LoadLevelAsync(val));
		}else{
			Application.LoadLevel(val);
		}
	}

	public void Quit(){
		Application.Quit();
	}
	
    IEnumerator LoadLevelAsync(int val) {    
        asyncLoad = Application.LoadLevelAsync(val);
		// While activation is held, AsyncOperation.progress stops at 0.9, which UpdateProgress
		// turns into 100 by adding 0.1.
		asyncLoad.allowSceneActivation = false;
		progress=0;

        while(progress<100){
			UpdateProgress(asyncLoad.progress);
            yield return new WaitForEndOfFrame();
        }

        asyncLoad.allowSceneActivation = true;
        yield return asyncLoad;
    }
	
    IEnumerator LoadLevelAsync(string val) {    
        asyncLoad = Application.LoadLevelAsync(val);
		asyncLoad.allowSceneActivation = false;
		progress=0;

        while(progress<100){
			UpdateProgress(asyncLoad.progress);
            yield return new WaitForEndOfFrame();
        }

        asyncLoad.allowSceneActivation = true;
        yield return asyncLoad;
    }

	void UpdateProgress(float value){
		value+=0.1f;
		// Example: 0.45 becomes 0.55, so progress is 55, the label reads %55 and the fill is 0.55.
		progress=Mathf.RoundToInt(value*100);
		label.text="%"+progress.ToString();
		sprite.fillAmount=value;
	}

	void OnLevelWasLoaded(int level){
		Debug.Log("OnLevelWasLoaded: "+level);
		SetLoadingScreen(false);
		MnApplication.OnGamePause(false);
	}
	
	public void SetLoadingScreen(bool isActive){
		
		loadingScreens.SetActive(isActive);
		// Because of the added 0.1, the reset bar shows 10 with a 0.1 fill.
		UpdateProgress(0);
	}	
}
