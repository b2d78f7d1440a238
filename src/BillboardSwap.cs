/*
 * Cycles the sprites in textures on this object's SpriteRenderer, one step per second, with
 * GetNext keeping the running index.
 */
using UnityEngine;
using System.Collections;

public class BillboardSwap : MonoBehaviour {
	
	private SpriteRenderer spRenderer;
	public Sprite[] textures;
	private int current;
	// Use this for initialization
	void Awake () {
		spRenderer = GetComponent<SpriteRenderer>();
		StartCoroutine(SpriteChange());		
	}
	
	IEnumerator SpriteChange()
	{
		while (true) {
			spRenderer.sprite = textures [GetNext ()];
		
			yield return new WaitForSeconds (1.0f);
		}
	}
	/// <summary>
	/// The index moves before it is used, so the first sprite shown is index 1; with three sprites
	/// the order is 1, 2, 0, 1, and so on.
	/// </summary>
	int GetNext(){
		current ++;
		if (current >= textures.Length) {
			current = 0;		
		}
		return current;
	}
	
}
