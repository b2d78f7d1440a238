using UnityEngine;

// The wheel and paint a car save names.
public class BuilderData
{
	public byte wheel;
	public Color paint;

	public BuilderData(AssetCarSave carSave)
	{
		wheel = carSave.lastWheel;
		paint = (Singleton<MnAssets>.ins.dbColors.GetByID(carSave.lastColor) as AssetColor).color;
	}
}
