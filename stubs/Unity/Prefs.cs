// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept as JSON in the file Engine.prefsPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// each value starts with its type: i or s
		internal static Dictionary<string, string> prefs;
		static Dictionary<string, string> P => prefs ??= File.Exists(Engine.prefsPath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Engine.prefsPath)) : new();
		static string Get(string key, char type) => P.TryGetValue(key, out var v) && v[0] == type ? v.Substring(1) : null;
		/// <summary>
		/// Every set writes the file at once, while Unity keeps changes in memory until Save or
		/// quit.
		/// </summary>
		static void Put(string key, string value) { P[key] = value; Save(); }
		static readonly CultureInfo inv = CultureInfo.InvariantCulture;
		public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string s ? int.Parse(s, inv) : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
		public static void SetInt(string key, int value) => Put(key, "i" + value.ToString(inv));
		public static void SetString(string key, string value) => Put(key, "s" + value);
		public static void DeleteAll() { P.Clear(); Save(); }
		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Engine.prefsPath)));
			File.WriteAllText(Engine.prefsPath, JsonSerializer.Serialize(P));
		}
	}
}
