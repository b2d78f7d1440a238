using UnityEngine;

// The garage's paint list: one button per colour of dbColors, in catalogue order, with its price label and owned mark.
public class ColorSelect : MonoBehaviour {

	public UILabel[] priceLabels;
	public GameObject[] ownedMarks;
	//*************************************************
	public void UpdateButtons () {
		var colors = Singleton<MnAssets>.ins.dbColors.assets;
		for (int i = 0; i < colors.Length; i++) {
			var color = colors[i] as AssetColor;
			bool owned = color.price == 0 || ArrayEx.Get<bool>(Singleton<MnAssets>.ins.currentCarSave.paints, color.id);
			priceLabels[i].text = color.price.ToString();
			priceLabels[i].gameObject.SetActive(!owned);
			ownedMarks[i].SetActive(owned);
		}
	}
	//*************************************************
	public void SelectColor (byte id) {
		Singleton<MnGarageUI>.ins.SelectColor(id);
	}
	//*************************************************
}
