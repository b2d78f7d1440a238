using UnityEngine;

// The garage's wheel list: one button per wheel of dbParts type 1, in catalogue order, with its price label and owned mark.
public class WheelSelect : MonoBehaviour {

	public UILabel[] priceLabels;
	public GameObject[] ownedMarks;
	//*************************************************
	public void UpdateButtons () {
		var wheels = Singleton<MnAssets>.ins.dbParts.db0[1].assets;
		for (int i = 0; i < wheels.Length; i++) {
			var wheel = wheels[i] as AssetWheel;
			bool owned = wheel.price == 0 || ArrayEx.Get<bool>(Singleton<MnAssets>.ins.currentCarSave.wheels, wheel.id);
			priceLabels[i].text = wheel.price.ToString();
			priceLabels[i].gameObject.SetActive(!owned);
			ownedMarks[i].SetActive(owned);
		}
	}
	//*************************************************
	public void SelectWheel (byte id) {
		Singleton<MnGarageUI>.ins.SelectWheel(id);
	}
	//*************************************************
}
