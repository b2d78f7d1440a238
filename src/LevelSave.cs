/*
 * Holds level progress and persists it as serialized bytes under the "LevelSave" key of
 * StPlayerPrefs; Load copies the stored fields into this instance and returns it. Only demoPlayed,
 * nextLevel, unlocked and score are written and read, so curLevel and freeMode live only in
 * memory.
 */
using UnityEngine;
using System.Runtime.Serialization;

[System.Serializable]
public class LevelSave : ISerializable
{
	public int curLevel;
	public bool freeMode;
	public bool demoPlayed;
	public int nextLevel;
	
	public bool[] unlocked;
	public int[] score;
		
	public LevelSave ()
	{}
	
	/// <summary>
	/// Deserialization constructor; each GetValue helper fills a field by ref from the key of the
	/// same name written in GetObjectData.
	/// </summary>
	public LevelSave (SerializationInfo info, StreamingContext context) 
	{
		GetValue.MyGetBool(info, ref demoPlayed, "demoPlayed");
		GetValue.MyGetInt(info, ref nextLevel, "nextLevel");
		GetValue.MyGetObject<bool[]>(info, ref unlocked, "unlocked");
		GetValue.MyGetObject<int[]>(info, ref score, "score");
	}
	
	public void Save()
	{
		byte[] st = StSerializer.SerializeObj(this);
		StPlayerPrefs.Set("LevelSave", st);
	}
	
	public LevelSave Load()
	{
		byte[] st = StPlayerPrefs.Get("LevelSave");
		LevelSave levelSave = (LevelSave)StSerializer.DeserializeObj(st);

		// When no bytes are stored, the fields keep their current values.
		if(st != null)
		{
			demoPlayed = levelSave.demoPlayed;
			nextLevel = levelSave.nextLevel;
			unlocked = levelSave.unlocked;
			score = levelSave.score;
		}
		
		return this;
	}
	
	public void GetObjectData (SerializationInfo info, StreamingContext context) 
	{        
        info.AddValue("demoPlayed", demoPlayed);
		info.AddValue("nextLevel", nextLevel);
		info.AddValue("unlocked", unlocked);
		info.AddValue("score", score);
	}
}
