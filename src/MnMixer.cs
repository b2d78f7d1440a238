/*
 * Static helpers that set an exposed AudioMixer parameter in dB on the singleton; -100 clears the
 * parameter instead, and the bool form maps true to 0 and false to -80.
 */
using UnityEngine;
using UnityEngine.Audio;

public class MnMixer : Singleton<MnMixer> {
	public AudioMixer audioMixer;
	
	public static void SetMixer(string name,float db){
		if(db==-100){
			Singleton<MnMixer>.ins.audioMixer.ClearFloat(name);
		}
		else{
			Singleton<MnMixer>.ins.audioMixer.SetFloat(name, db);
		}
	}
	
	public static void SetMixer(string name,bool value){
		if(value){
			SetMixer(name,0f);
		}
		else{
			SetMixer(name,-80f);
		}
	}
}
