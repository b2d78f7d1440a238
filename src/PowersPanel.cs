/*
 * Shows a car's name, three stat bars and their values computed from the racing-car defaults.
 */
using UnityEngine;

public class PowersPanel : MonoBehaviour {
	public UILabel[] infos;
	public UISprite[] sprites;
	public UILabel[] labels;
	public void Set (AssetBody assetBody) {
		infos[0].text = assetBody.assetName;
        sprites[0].fillAmount = assetBody.speed;
		sprites[1].fillAmount = assetBody.acceleration;
		sprites[2].fillAmount = assetBody.steerSpeed;

		// Example: a speed of 0.5 shows 7.5 times the default maximum speed; acceleration weighs
		// its stat by 1.5.
		labels[0].text = (DefaultValues.RacingCar.maxSpeed * 5 * (1 + assetBody.speed)).ToString ("F0") + " Km/h";
		labels[1].text = (DefaultValues.RacingCar.acceleration * (1 + assetBody.acceleration * 1.5f)).ToString ("F1");
		labels[2].text = (DefaultValues.RacingCar.steerSpeed * (1 + assetBody.steerSpeed)).ToString ("F1");
	}
}
