/*
 * On each enable, assigns a random material from the list to whichever mesh or skinned mesh
 * renderer the object has.
 */
using UnityEngine;

public class RandomMaterial : MonoBehaviour 
{
	public Material[] materials;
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
			mRenderer.material = materials[Random.Range(0, materials.Length)];
		}

		if (sRenderer)
		{
			sRenderer.material = materials[Random.Range(0, materials.Length)];
		}
	}
}
