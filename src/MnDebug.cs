/*
 * Singleton debug panel that shows smoothed FPS on a label. Every log line goes to the Unity
 * console, and in debug mode it is also appended to an on-screen label.
 */
using UnityEngine;

public class MnDebug : Singleton<MnDebug> 
{
	public bool debugMode;
	public GameObject debugParent;
	public UILabel debugLabel;
	[HideInInspector]
	public float curFPS;
	public UILabel fpsText;
	float dt = 0.0f;

	void Start()
	{
		debugParent.SetActive(debugMode);
	}

	void Update()
	{
		FPS();
	}

	void FPS()
	{
		dt = Mathf.Lerp(dt, Time.unscaledDeltaTime, Time.unscaledDeltaTime * 2);
		curFPS = 1f/dt;
		fpsText.text = "FPS: " + curFPS.ToString("F0");
	}

	public static void Log(string debug)
	{
		ins.Log2(debug);
	}

	void Log2(string debug)
	{
		Debug.Log(debug);
		if (debugMode)
		{
			debugLabel.text += "\n";
			debugLabel.text += debug;
			// Past 500 characters the first 150 are cut, so the label's length stays bounded.
			if (debugLabel.text.Length > 500)
			{
				debugLabel.text = debugLabel.text.Remove(0, 150);
			}
		}
	}
}
