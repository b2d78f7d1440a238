/*
 * Applies this scene's music and effects switches through MnMixer, each gated by the player's
 * saved setting: a channel is on only when both the saved setting and the scene flag are true.
 */
using UnityEngine;

public class MnSceneAudio : Singleton<MnSceneAudio>
{
	public bool music;
	public bool effects;
	
	public void Start()
	{
		SetNow();
	}
	
	public void SetNow()
	{
		if(MnPlayer.ins.playerSave.music)
		{
			MnMixer.SetMixer("music", music);
			MnGeneralAudio.ins.musicSource.Enable(music);
		}
		else
		{
			MnMixer.SetMixer("music", false);
			MnGeneralAudio.ins.musicSource.Enable(false);
		}
		
		if(MnPlayer.ins.playerSave.effects)
		{
			MnMixer.SetMixer("effects", effects);
		}
		else
		{
			MnMixer.SetMixer("effects", false);
		}
	}
}
