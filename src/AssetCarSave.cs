// The saved state of one car, kept under its id. fuel and damage go from 0 (empty, wrecked) to 1 (full, sound).
[System.Serializable]
public class AssetCarSave : AssetMain {
	public bool owned;
	public bool[] paints;
	public bool[] wheels;
	public byte lastWheel;
	public byte lastColor;
	public float fuel = 1;
	public float damage = 1;

	public void Save()
	{
		byte[] st = StSerializer.SerializeObj(this);
		StPlayerPrefs.Set("AssetCarSave" + id, st);
	}

	public void Load()
	{
		AssetCarSave carSave = (AssetCarSave)StSerializer.DeserializeObj(StPlayerPrefs.Get("AssetCarSave" + id));

		if(carSave != null)
		{
			owned = carSave.owned;
			paints = carSave.paints;
			wheels = carSave.wheels;
			lastWheel = carSave.lastWheel;
			lastColor = carSave.lastColor;
			fuel = carSave.fuel;
			damage = carSave.damage;
		}
	}
}
