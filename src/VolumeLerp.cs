/*
 * Remembers the AudioSource's starting volume in Awake, sets the volume to zero on enable, then
 * eases it back toward that target on every physics step.
 */
using UnityEngine;

public class VolumeLerp : MonoBehaviour {
	private AudioSource source;
	public float speed = 0.1f;
	private float target;
	void Awake () {
		source = GetComponent <AudioSource>();	
		target = source.volume;
	}
	void FixedUpdate () {
		source.volume = Mathf.Lerp(source.volume,target,Time.deltaTime * speed);
	}
	void OnEnable () {
		source.volume = 0;
	}
}
