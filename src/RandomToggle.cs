/*
 * Flips its active state at Awake, then keeps flipping it at a random interval between min and
 * max.
 */
using UnityEngine;

public class RandomToggle : MonoBehaviour 
{
	public float min;
	public float max = 1;

	void Awake()
	{
		gameObject.SetActive(!gameObject.activeSelf);
		InvokeRepeating("ToggleNow", 0, Random.Range(min, max));
	}

	void ToggleNow()
	{
		gameObject.SetActive(!gameObject.activeSelf);
	}
}
