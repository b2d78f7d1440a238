/*
 * Cycles the textures in textures on this object's MeshRenderer material, one step per second,
 * with GetNext keeping the running index.
 */
using UnityEngine;
using System.Collections;

public class BillboardSwapM : MonoBehaviour {
	
	private MeshRenderer mRenderer;
	public Texture[] textures;
	private int current;
	// Use this for initialization
	void Awake () {
		mRenderer = GetComponent<MeshRenderer>();
		StartCoroutine(SpriteChange());		
	}
	
	IEnumerator SpriteChange()
	{
		while (true) {
			mRenderer.material.mainTexture = textures [GetNext ()];
		
			yield return new WaitForSeconds (1.0f);
		}
	}
	/// <summary>
	/// The index moves before it is used, so the first texture shown is index 1; with three
	/// textures the order is 1, 2, 0, 1, and so on.
	/// </summary>
	int GetNext(){
		current++;
		if (current >= textures.Length) {
			current = 0;		
		}
		return current;
	}
	
}
