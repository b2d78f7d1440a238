/*
 * Gives its object a floating UI marker from MnFloatingUI and ties that marker's active state and
 * lifetime to this object.
 */
using UnityEngine;

public class FloatingWorld : MonoBehaviour 
{
	public FloatingUI floatingUI;

	void Start()
	{
		floatingUI = MnFloatingUI.ins.SpawnNew(transform);
	}

	void OnEnable()
	{
		if (floatingUI)
		{
			floatingUI.gameObject.SetActive(true);
		}
	}

	void OnDisable()
	{
		if (floatingUI)
		{
			floatingUI.gameObject.SetActive(false);
		}
	}

	void OnDestroy()
	{
		if (floatingUI)
		{
			Destroy(floatingUI.gameObject);
		}
	}
}
