/*
 * Singleton that, on Start, sets the target frame rate, vSync count, no screen sleep and
 * fullscreen mode from inspector fields, and saves PlayerPrefs on quit. The static OnGamePause
 * freezes or resumes game time and mutes or restores the effects mixer parameter.
 */
using UnityEngine;

public class MnApplication : Singleton<MnApplication> {
	public int VSync;
	public int targetFPS;
	public bool fullScreen=true;
	public static bool isGamePaused;
	
	void Start(){
		Init();
	}
	
	void Init(){
		SetTargetFPS(targetFPS);
		SetScreen();
	}
	
	void SetScreen(){
		Screen.fullScreen=fullScreen;
		// targetFPS is passed as the preferred refresh rate argument.
		Screen.SetResolution(Screen.width,Screen.height,fullScreen,targetFPS);
	}
	
    private void SetTargetFPS(int value)
    {
        Application.targetFrameRate = value;
        QualitySettings.vSyncCount = VSync;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
	
	void OnApplicationFocus(bool status) {
    }
	
	void OnApplicationPause(bool status){
	}
	
	public static void OnGamePause(bool status){
		isGamePaused=status;
		if(status){
			// A tiny positive time scale rather than zero; "effects" goes to -80 dB while paused.
			Time.timeScale=0.0001f;
			MnMixer.SetMixer("effects",-80);
		}
		else{
			Time.timeScale=1;
			// The scene's audio applies the player's settings again; without one, -100 clears the
			// parameter back to the mixer's own value.
			if(Singleton<MnSceneAudio>.ins != null){
				Singleton<MnSceneAudio>.ins.SetNow();
			}
			else{
				MnMixer.SetMixer("effects",-100);
			}
		}
	}
	
    private void OnApplicationQuit()
    {
		PlayerPrefs.Save();
	}
}
