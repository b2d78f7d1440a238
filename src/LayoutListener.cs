using UnityEngine;

// Shows or hides its object (or sets a ToggleObjects) by LayoutSetup's "Layout" or "Control" broadcast for one key.
public class LayoutListener : MonoBehaviour
{
	public string eventType = "Control";
	public string key;
	public ToggleObjects toggleObjects;

	// Listens from Awake to OnDestroy, so a hidden object can be shown again.
	void Awake()
	{
		Messenger<string, bool>.AddListener(eventType, OnBroadcast);
	}

	void OnDestroy()
	{
		Messenger<string, bool>.RemoveListener(eventType, OnBroadcast);
	}

	void OnBroadcast(string name, bool value)
	{
		if (name != key)
		{
			return;
		}

		if (toggleObjects)
		{
			toggleObjects.SetStatus(value);
		}
		else
		{
			gameObject.SetActive(value);
		}
	}
}
