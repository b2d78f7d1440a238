/*
 * Runs a coroutine that checks once per unscaled second whether music has stopped and, while the
 * music source is enabled, plays a random clip from musics.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MnGeneralAudio : Singleton<MnGeneralAudio>
{
	public AudioClip[] musics;
	public AudioSourceX musicSource;
	public AudioSourceX coinShot;
	public AudioSourceX coinLoop;
	
	void Start()
	{
		StartCoroutine(RandomMusic());
	}
	
	IEnumerator RandomMusic()
	{
		// With no clips the coroutine ends at once.
		if(musics.Length > 0)
		{
			while (true)
			{
				if(musicSource.enabled)
				{
					if (musicSource.source.isPlaying == false)
					{
						musicSource.SetClip(musics[Random.Range(0, musics.Length)]);
						musicSource.Play();
					}
				}
				
				// Unscaled waiting keeps the check running while Time.timeScale is 0, as during
				// MnUltimate ads.
				yield return StartCoroutine(CoroutineUtils.WaitForUnscaledSeconds(1f));
			}
		}
		
		yield return null;
	}
}
