/*
 * A catalogue entry holding an audio clip and a pitch, 1 by default.
 */
using UnityEngine;

public class AssetAudio : AssetMainM {
	public AudioClip clip;
	public float pitch = 1;
}
