/*
 * Wraps a sibling AudioSource. It keeps a base pitch so that Pitch can offset it by a clamped
 * percentage, and Play does nothing while the object is inactive or the source is disabled.
 */
using UnityEngine;

public class AudioSourceX : MonoBehaviour 
{
	[HideInInspector]
	public AudioSource source;
	float defaultPitch;
	public float maxPitchPercent = 1;

	public void Awake()
	{
		source = GetComponent<AudioSource>();
		defaultPitch = source.pitch;
	}

	/// <summary>
	/// Takes both the clip and the base pitch from the AssetAudio, resets to that pitch, and only
	/// autoplays when the source is set to play on awake.
	/// </summary>
	public void SetAudio(AssetAudio audio)
	{
		Debug.Log(name);
		source.clip = audio.clip;
		defaultPitch = audio.pitch;
		Pitch(0);

		if (source.playOnAwake)
		{
			Play();
		}
	}

	public void Pitch(float value)
	{
		// For example, with base pitch 1 and maxPitchPercent 0.5, an input of 0.8 clamps to 0.5
		// and gives pitch 1.5, while an input of -2 gives 0.5.
		value = Mathf.Clamp(value, -maxPitchPercent, maxPitchPercent);
		source.pitch = defaultPitch + (defaultPitch * value);
	}

	public void Play()
	{
		if (!gameObject.activeSelf)
		{
			return;
		}
		if (!source.enabled)
		{
			return;
		}
		
		source.Play();
	}

	public void Stop()
	{
		source.Stop();
	}

	public void Activate(bool value)
	{
		gameObject.SetActive(value);
	}

	/// <summary>
	/// Applies value only when the current active state equals condition.
	/// </summary>
	public void ActivateWay(bool condition, bool value)
	{
		if (gameObject.activeSelf == condition)
		{
			gameObject.SetActive(value);
		}
	}

	public void Enable(bool value)
	{
		source.enabled = value;
	}

	public void SetClip(AudioClip clip)
	{
		source.clip = clip;
	}
}
