/*
 * Stores the login flag and profile picture. The picture is kept in memory as a Sprite, saved as
 * JPEG bytes under "Profile", and Load decodes stored bytes into a new texture and sprite.
 */
using UnityEngine;
using System.Runtime.Serialization;

[System.Serializable]
public class Profile : ISerializable
{
	public bool fbLog;
	
	public Sprite pPicS;
	byte[] pPicB;
	
	public Profile ()
	{}
	
	public Profile (SerializationInfo info, StreamingContext context) 
	{
		GetValue.MyGetBool(info, ref fbLog, "fbLog");
		GetValue.MyGetObject<byte[]>(info, ref pPicB, "pPicB");
	}
	
	public void SetProfilePicture(Texture2D texture)
	{
		if (texture == null)
		{
			return;
		}
		
		// The sprite covers the whole texture with a centered pivot; saving right away writes it
		// through GetObjectData.
		pPicS = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
		Save();
	}
	
	public void Save()
	{
		byte[] st = StSerializer.SerializeObj(this);
		StPlayerPrefs.Set("Profile", st);
	}
	
	public Profile Load()
	{
		byte[] st = StPlayerPrefs.Get("Profile");
		Profile profile = (Profile)StSerializer.DeserializeObj(st);

		if(st != null)
		{
			fbLog = profile.fbLog;
			pPicB = profile.pPicB;
			
			if(pPicB != null)
			{
				// LoadImage replaces the 2×2 size with the decoded image's dimensions.
				Texture2D tex = new Texture2D(2, 2, TextureFormat.RGB24, false);
				tex.LoadImage(pPicB);
				tex.Apply();
				pPicS = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
			}
		}
		
		return this;
	}
	
	public void GetObjectData (SerializationInfo info, StreamingContext context) 
	{        
        info.AddValue("fbLog", fbLog);
		
		// A null sprite writes null, which Load treats as no picture.
		byte[] jpgBytes = pPicS != null ? pPicS.texture.EncodeToJPG() : null;
		info.AddValue("pPicB", jpgBytes);
	}
}
