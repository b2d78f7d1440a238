/*
 * Fires inspector events when a collider whose GameObject name equals otherName enters or leaves
 * this trigger.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnTrigger : MonoBehaviour 
{
	public string otherName;
	public UnityEvent onEnter;
	public UnityEvent onExit;

	void OnTriggerEnter(Collider other)
	{
		if (other.name == otherName)
		{
			onEnter.Invoke();
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.name == otherName)
		{
			onExit.Invoke();
		}
	}
}
