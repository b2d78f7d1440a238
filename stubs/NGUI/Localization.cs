// Stand-in for NGUI's Localization: texts from Localization.csv next to the program, language kept in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Localization {
	static string[] mLanguages;
	static Dictionary<string, string[]> mDictionary;

	// Language names from the file's first row ("KEY,ENGLISH,...").
	public static string[] knownLanguages { get { Load(); return mLanguages; } }

	public static string language {
		get { Load(); return PlayerPrefs.GetString("Language", mLanguages.Length > 0 ? mLanguages[0] : ""); }
		set { if (Array.IndexOf(knownLanguages, value) >= 0) PlayerPrefs.SetString("Language", value); }
	}

	// The key itself when the key or its text in the current language is missing.
	public static string Get (string key) {
		string[] row;
		int i = Array.IndexOf(knownLanguages, language);
		if (i < 0 || !mDictionary.TryGetValue(key, out row) || i >= row.Length || row[i] == "") return key;
		return row[i];
	}

	static void Load () {
		if (mDictionary != null) return;
		mDictionary = new Dictionary<string, string[]>();
		mLanguages = new string[0];
		string path = Path.Combine(AppContext.BaseDirectory, "Localization.csv");
		if (!File.Exists(path)) { Debug.LogWarning("Localization.csv not found"); return; }
		foreach (string line in File.ReadAllLines(path)) {
			List<string> cells = new List<string>(line.Split(','));
			if (cells.Count < 2 || cells[0] == "") continue;
			string[] texts = cells.GetRange(1, cells.Count - 1).ToArray();
			if (mLanguages.Length == 0) mLanguages = texts;
			else mDictionary[cells[0]] = texts;
		}
	}
}
