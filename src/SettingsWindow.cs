/*
 * Edits player settings. OnEnable copies the saved values into the toggles and popups, and each
 * handler writes one value back and calls Save, which refreshes scene audio if it exists and saves
 * MnPlayer. Quality changes wait for MnQuality to confirm or cancel, and ResetGame asks through a
 * popup before wiping saved data and reloading.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections.Generic;

public class SettingsWindow : MonoBehaviour {

	public ToggleObjects music, effects, facebook;
	public UIPopupList cam, control, layout, language, quality;
	//**********************************************  
	void OnEnable () {
		music.SetStatus(Singleton<MnPlayer>.ins.playerSave.music);
        effects.SetStatus(Singleton<MnPlayer>.ins.playerSave.effects);
        facebook.SetStatus(Singleton<MnPlayer>.ins.profile.fbLog);
		cam.value = Singleton<MnPlayer>.ins.playerSave.cam;
		control.value = Singleton<MnPlayer>.ins.playerSave.control;
		layout.value = Singleton<MnPlayer>.ins.playerSave.layout;
		quality.value = Singleton<MnPlayer>.ins.playerSave.quality;
	}
	//**********************************************  
	public void Music () {
		Singleton<MnPlayer>.ins.playerSave.music = music.status;
		Save ();
	}
	//**********************************************  
	public void Effects () {
		Singleton<MnPlayer>.ins.playerSave.effects = effects.status;
		Save ();
	}
	//**********************************************  
	public void Facebook () {
		// Only starts a login or logout and saves nothing; OnEnable reads fbLog again when the
		// window next opens.
		if(Singleton<MnPlayer>.ins.profile.fbLog){
			Singleton<MnFacebook>.ins.Logout ();
		}else{
			Singleton<MnFacebook>.ins.Login ();
		}
	}
	//**********************************************  
	public void Cam () {
		Singleton<MnPlayer>.ins.playerSave.cam = cam.value;
		Save ();
	}
	//**********************************************  
	public void Control () {
		Singleton<MnPlayer>.ins.playerSave.control = control.value;
		Save ();
	}
	//**********************************************  
	public void Layout () {
		Singleton<MnPlayer>.ins.playerSave.layout = layout.value;
		Save ();
	}
	//**********************************************  
	public void Language () {
		// The language popup value is not stored here; this only saves.
		Save ();
	}
	//**********************************************
	public void Quality () {
		// Picking the current quality does nothing.
		if(quality.value != Singleton<MnPlayer>.ins.playerSave.quality){
			// Both handlers are attached before the level is requested so an immediate confirm or
			// cancel is not missed; each handler detaches both.
			Singleton<MnQuality>.ins.onQualityChange += OnQualityChange;
			Singleton<MnQuality>.ins.onQualityCancel += OnQualityCancel;
			Singleton<MnQuality>.ins.SetQualityLevel(Singleton<MnQuality>.ins.GetQualityLevel(quality.value));
		}
	}
	//**********************************************  
	void OnQualityChange () {
		Debug.Log("QualitySet");
		Singleton<MnQuality>.ins.onQualityChange -= OnQualityChange;
		Singleton<MnQuality>.ins.onQualityCancel -= OnQualityCancel;
		PlayerPrefs.SetInt("qualitySet", 1);
		// The new quality is saved only after confirmation, along with a qualitySet flag in
		// PlayerPrefs.
		Singleton<MnPlayer>.ins.playerSave.quality = quality.value;
		Save ();
	}
	//**********************************************  
	
	//**********************************************
	void OnQualityCancel () {
		Singleton<MnQuality>.ins.onQualityChange -= OnQualityChange;
		Singleton<MnQuality>.ins.onQualityCancel -= OnQualityCancel;
		// On cancel the popup reverts to the saved quality.
		quality.value = Singleton<MnPlayer>.ins.playerSave.quality;
	}
	//**********************************************  

	//**********************************************
	public void ResetGame() {
		List<EventDelegate> accepts = new List<EventDelegate>();
		// The popup runs ResetNow only through its accept action.
		EventDelegate.Set( accepts, delegate { ResetNow(); });
		Singleton<MnPopup>.ins.Show(accepts, null);
		Singleton<MnPopup>.ins.infoLabel.text = Localization.Get("infoResetGame");
		Singleton<MnPopup>.ins.acceptLabel.text = Localization.Get("accept");
	}
	//**********************************************  
	void ResetNow() {
		// Objects tagged Singleton are destroyed first so none of them carry into the reloaded
		// scene; then the resetGame flag is set, stored prefs are deleted and scene index 1 loads.
		DeleteAllSingleton ();
		PlayerPrefs.SetInt("resetGame", 1);
		StPlayerPrefs.DeleteAll();
		Application.LoadLevel(1);
	}
	//**********************************************  
	public void DeleteAllSingleton () {
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Singleton")) {
			Destroy (go);
		}
	}
	//**********************************************  
	public void SetupAll () {
		// MnSceneAudio.ins can be null, so SetNow runs only when a scene audio object exists.
		if(Singleton<MnSceneAudio>.ins != null){
			Singleton<MnSceneAudio>.ins.SetNow();
		}
	}
	//**********************************************  
	public void Save() {
		SetupAll ();
		Singleton<MnPlayer>.ins.Save();
	}
	//**********************************************  
}
