using UnityEngine;

// The mission's on-screen controls and pause window.
public class MnControlUI : Singleton<MnControlUI> {

	public GameObject controlUI;
	public GameObject pauseUI;
	//*************************************************
	// Pauses, or resumes when paused.
	public void PauseButton () {
		MnApplication.OnGamePause(!MnApplication.isGamePaused);
		pauseUI.SetActive(MnApplication.isGamePaused);
	}
	//*************************************************
}
