/*
 * Puts a random sprite from textures on this object's SpriteRenderer and picks a new one every 5
 * to 10 seconds, for as long as the object runs.
 */
using UnityEngine;
using System.Collections;

public class BillboardRandom : MonoBehaviour {

	private SpriteRenderer spRenderer;
    public Sprite[] textures;
	// Use this for initialization
	void Awake () {
		spRenderer = GetComponent<SpriteRenderer>();
		StartCoroutine(SpriteChange());		
	}
	
	IEnumerator SpriteChange()
	{
		while (true) {
			// The integer Random.Range excludes its upper bound, so the index stays inside the
			// array, and the same sprite can come up twice in a row.
			spRenderer.sprite = textures [Random.Range (0, textures.Length)];
		
			float randomTimer = Random.Range (5.0f, 10.0f);
			yield return new WaitForSeconds (randomTimer);
		}
	}
	
}
