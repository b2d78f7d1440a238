/*
 * On each enable, sets a random main texture on whichever mesh or skinned mesh renderer the object
 * has.
 */
using UnityEngine;

public class RandomTexture : MonoBehaviour 
{
	public Texture[] textures;
	MeshRenderer mRenderer;
	SkinnedMeshRenderer sRenderer;

	void Awake()
	{
		mRenderer = GetComponent<MeshRenderer>();
		sRenderer = GetComponent<SkinnedMeshRenderer>();
	}

	void OnEnable()
	{
		if (mRenderer)
		{
			// Reading .material gives this renderer its own material copy.
			mRenderer.material.mainTexture = textures[Random.Range(0, textures.Length)];
		}

		if (sRenderer)
		{
			sRenderer.material.mainTexture = textures[Random.Range(0, textures.Length)];
		}
	}
}
