/*
 * Each frame tints the front and back sensor sprites between two colours by the avatar's park
 * sensor ratios.
 */
using UnityEngine;

public class SensorUI : MonoBehaviour {
	public Color[] colors;
	public UISprite[] sensors;

	void Update () {
		sensors[0].color = Color.Lerp (colors[0], colors[1], Singleton<MnAvatar>.ins.effectsBody.parkSensor.ratioFront);
		sensors[1].color = Color.Lerp (colors[0], colors[1], Singleton<MnAvatar>.ins.effectsBody.parkSensor.ratioBack);
	}
}
