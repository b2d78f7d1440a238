using UnityEngine;

// Shows or hides its object by LayoutSetup's "Layout" or "Control" broadcast for one key.
public class LayoutListener : MonoBehaviour
{
	public string eventType = "Control";
	public string key;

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

		gameObject.SetActive(value);
	}
}
