// Stand-in for the Unity engine (UnityEngine, UnityEngine.Audio): audio sources, clips, mixer; silent.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { public float length; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AudioListener : Behaviour { public static bool pause; }
}

namespace UnityEngine.Audio
{
	// named floats; ClearFloat gives the parameter back to the mixer
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> floats = new();
		public bool SetFloat(string name, float value) { Debug.Log("Mixer " + name + ": " + value + " dB"); floats[name] = value; return true; }
		public bool GetFloat(string name, out float value) => floats.TryGetValue(name, out value);
		public bool ClearFloat(string name) { Debug.Log("Mixer " + name + ": cleared"); return floats.Remove(name); }
	}
}
