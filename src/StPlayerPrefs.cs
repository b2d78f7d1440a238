using System.IO;
using UnityEngine;

public static class StPlayerPrefs {

	static string Path(string file){
		// Each name maps to one file in the persistent data folder, e.g. "slot1" becomes
		// slot1.save.
		return Application.persistentDataPath+"/"+file+".save";
	}

	public static void Set(string file,byte[] data){
		File.WriteAllBytes(Path(file), data);
	}

	/// <summary>
	/// Returns null when no save exists under this name.
	/// </summary>
	public static byte[] Get(string file){
		if(File.Exists(Path(file))){
			byte[] data = File.ReadAllBytes(Path(file));
			return data;
		}
		return null;
	}

	/// <summary>
	/// Deletes the whole persistent data folder recursively, not only the .save files, and makes it
	/// again, empty.
	/// </summary>
	public static void DeleteAll(){
		DirectoryInfo dirInfo = new DirectoryInfo(Application.persistentDataPath);
		dirInfo.Delete(true);
		dirInfo.Create();
	}
}
