/*
 * Holds the player's persistent settings and progress as serialized bytes under "PlayerSave" in
 * StPlayerPrefs. Save serializes through GetObjectData; Load builds a copy through the
 * deserialization constructor, copies each field into this instance and returns it, so references
 * held elsewhere stay current. Field initializers are the new-player defaults, e.g. 5000 money
 * with music and effects on.
 */
using UnityEngine;
using System.Runtime.Serialization;

[System.Serializable]
public class PlayerSave : ISerializable
{
	public string pName;
	public int money = 5000;
	public int tScore;
	public int nos;
	public long pTime;
	
	public int premium;
	public long offerT;
	public long dailyT;
	
	public int fRace;
	
	public bool music = true;
	public bool effects = true;
	public bool uCars = false;

	public string cam = "inner";
	public string control = "gyro";
	public string layout = "left";
	public string quality = "low";
	
	/// <summary>
	/// A byte, so stored car ids range from 0 to 255.
	/// </summary>
	public byte lastCar;
	
	public PlayerSave ()
	{}
	
	/// <summary>
	/// Field initializers run before this body, so each ref field starts at its default; every key
	/// string must match the one in GetObjectData for that field to round-trip.
	/// </summary>
	public PlayerSave (SerializationInfo info, StreamingContext context) 
	{
		GetValue.MyGetString(info, ref pName, "pName");
		
		GetValue.MyGetInt(info, ref money, "money");
		GetValue.MyGetInt(info, ref tScore, "tScore");
		GetValue.MyGetInt(info, ref nos, "nos");
		GetValue.MyGetLong(info, ref pTime, "pTime");
		
		GetValue.MyGetInt(info, ref premium, "premium");
		GetValue.MyGetLong(info, ref offerT, "offerT");
		GetValue.MyGetLong(info, ref dailyT, "dailyT");
		
		GetValue.MyGetInt(info, ref fRace, "fRace");
		GetValue.MyGetBool(info, ref uCars, "uCars");
		GetValue.MyGetByte(info, ref lastCar, "lastCar");
		
		GetValue.MyGetBool(info, ref music, "music");
		GetValue.MyGetBool(info, ref effects, "effects");
		GetValue.MyGetString(info, ref cam, "cam");
		GetValue.MyGetString(info, ref control, "control");
		GetValue.MyGetString(info, ref layout, "layout");
		GetValue.MyGetString(info, ref quality, "quality");
	}
	
	public void Save()
	{
		byte[] st = StSerializer.SerializeObj(this);
		StPlayerPrefs.Set("PlayerSave", st);
	}
	
	public PlayerSave Load()
	{
		byte[] st = StPlayerPrefs.Get("PlayerSave");
		PlayerSave playerSave = (PlayerSave)StSerializer.DeserializeObj(st);

		// When no bytes are stored, the fields keep their current values.
		if(st != null)
		{
			pName = playerSave.pName;
			money = playerSave.money;
			tScore = playerSave.tScore;
			nos = playerSave.nos;
			pTime = playerSave.pTime;
			premium = playerSave.premium;
			offerT = playerSave.offerT;
			dailyT = playerSave.dailyT;
			
			fRace = playerSave.fRace;
			uCars = playerSave.uCars;
			lastCar = playerSave.lastCar;
			
			music = playerSave.music;
			effects = playerSave.effects;
			cam = playerSave.cam;
			control = playerSave.control;
			layout = playerSave.layout;
			quality = playerSave.quality;
		}
		
		return this;
	}
	
	/// <summary>
	/// Each field written here also needs a read in the constructor and a copy in Load; a field
	/// that Load leaves out is saved but never restored.
	/// </summary>
	public void GetObjectData (SerializationInfo info, StreamingContext context) 
	{        
        info.AddValue("pName", pName);
       
        info.AddValue("money", money);
		info.AddValue("tScore", tScore);
		info.AddValue("nos", nos);
		info.AddValue("pTime", pTime);
		
		info.AddValue("premium", premium);
		info.AddValue("offerT", offerT);
		info.AddValue("dailyT", dailyT);
		
		info.AddValue("fRace", fRace);
		info.AddValue("uCars", uCars);
		info.AddValue("lastCar", lastCar);
		
		info.AddValue("music", music);
		info.AddValue("effects", effects);
		info.AddValue("cam", cam);
		info.AddValue("control", control);
		info.AddValue("layout", layout);
		info.AddValue("quality", quality);
	}
}
