/*
 * Puts a random texture from textures on this object's MeshRenderer material and picks a new one
 * every 5 to 10 seconds, without end.
 */
using UnityEngine;
using System.Collections;

public class BillboardRandomM : MonoBehaviour {

	private MeshRenderer mRederer;
    public Texture[] textures;
	// Use this for initialization
	void Awake () {
		mRederer = GetComponent<MeshRenderer>();
		StartCoroutine(SpriteChange());		
	}
	
	IEnumerator SpriteChange()
	{
		while (true) {
			// Reading renderer.material gives this renderer its own material instance, so other
			// renderers that share the material keep their texture.
			mRederer.material.mainTexture = textures [Random.Range (0, textures.Length)];
		
			float randomTimer = Random.Range (5.0f, 10.0f);
			yield return new WaitForSeconds (randomTimer);
		}
	}
	
}
