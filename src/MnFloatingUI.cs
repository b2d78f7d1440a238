/*
 * Singleton that creates floating UI markers from a prefab, places them under a shared parent and
 * points each at a world target.
 */
using UnityEngine;

public class MnFloatingUI : Singleton<MnFloatingUI> 
{
	public Camera floatingCam;
	public Transform parent;

	public GameObject prefab;

	public FloatingUI SpawnNew(Transform target)
	{
		var obj = Instantiate(prefab);
		var floatingUI = obj.GetComponent<FloatingUI>();	
		obj.transform.parent = parent;
		obj.transform.Reset();
		floatingUI.target = target;
		return floatingUI;
	}
}
