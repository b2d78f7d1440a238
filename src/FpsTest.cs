/*
 * Shows a smoothed frame rate, the current quality level and the anti-aliasing setting as OnGUI
 * labels.
 */
using UnityEngine;

public class FpsTest : MonoBehaviour 
{
	public float curFPS;
	float dt = 0.0f;
	public GUIStyle style;

	void Update()
	{
		FPS();
	}

	void FPS()
	{
		// Eases the frame time toward the latest unscaled delta, so curFPS follows a moving
		// average rather than single-frame spikes.
		dt = Mathf.Lerp(dt, Time.unscaledDeltaTime, Time.unscaledDeltaTime * 2);
		curFPS = 1f/dt;
	}

	void OnGUI()
	{
		GUI.Label(new Rect(10, 10, 100, 20), "FPS: " + curFPS.ToString("F0"), style);
		GUI.Label(new Rect(10, 40, 100, 20), "Q: " + QualitySettings.GetQualityLevel(), style);
		GUI.Label(new Rect(10, 70, 100, 20), "AA: " + QualitySettings.antiAliasing, style);
	}
}
