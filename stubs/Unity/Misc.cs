// Stand-in for the Unity engine (UnityEngine, UnityEngine.Events): Application, Debug, Input, settings, UnityEvent.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class Application
	{
		internal static int level;
		public static int targetFrameRate = -1;
		public static int loadedLevel => level;
		public static string loadedLevelName => Engine.SceneName(level);
		public static string persistentDataPath => Engine.dataPath;
		// env UNITY_LANGUAGE, else the UI culture's; unknown: English
		public static SystemLanguage systemLanguage
		{
			get
			{
				string s = Environment.GetEnvironmentVariable("UNITY_LANGUAGE");
				if (string.IsNullOrEmpty(s)) s = CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0];
				return Enum.TryParse(s, true, out SystemLanguage l) && !char.IsDigit(s[0]) ? l : SystemLanguage.English;
			}
		}
		// loads at the end of the frame
		public static void LoadLevel(int index) => Engine.pendingLoad = index;
		public static void LoadLevel(string name) => LoadLevel(Engine.SceneIndex(name));
		public static AsyncOperation LoadLevelAsync(int index) { var op = new AsyncOperation { level = index }; Engine.loads.Add(op); return op; }
		public static AsyncOperation LoadLevelAsync(string name) => LoadLevelAsync(Engine.SceneIndex(name));
		/// <summary>
		/// The URL is only written to the log; Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
		public static void Quit()
		{
			if (Engine.quit) return;
			Engine.quit = true;
			foreach (var g in Engine.Scene()) g.SendMessage("OnApplicationQuit");
		}
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German,
		Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian,
		Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.log.WriteLine(message);
		public static void LogWarning(object message) => Engine.log.WriteLine("Warning: " + message);
		public static void LogError(object message) => Engine.log.WriteLine("Error: " + message);
		public static void LogException(Exception e) => Engine.log.WriteLine("Exception: " + e);
	}

	// axes and the device tilt are what the host set
	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new();
		public static Vector3 acceleration { get; set; }
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
		public static void SetAcceleration(Vector3 value) => acceleration = value;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720, sleepTimeout;
		public static bool fullScreen = true;
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate = 0) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
	}
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public enum ColorSpace { Gamma, Linear }
	public static class QualitySettings
	{
		static int level = 2;
		public static string[] names => new[] { "low", "medium", "high" };
		public static int vSyncCount, antiAliasing;
		public static ColorSpace activeColorSpace => ColorSpace.Gamma;
		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = Mathf.Clamp(index, 0, 2);
	}

	// this machine's cores and memory; no GPU here
	public static class SystemInfo
	{
		public static int processorCount => Environment.ProcessorCount;
		public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
		public static int graphicsMemorySize => 0;
		public static int graphicsShaderLevel => 0;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	[Serializable]
	public class UnityEvent
	{
		[NonSerialized] UnityAction calls;
		public void AddListener(UnityAction call) => calls += call;
		public void Invoke() => calls?.Invoke();
	}

	[Serializable]
	public abstract class UnityEvent<T0>
	{
		/// <summary>
		/// Empty body: nothing is called, and there is no AddListener, whereas Unity's
		/// UnityEvent&lt;T0&gt; calls its listeners with the argument.
		/// </summary>
		public void Invoke(T0 arg0) { }
	}
}
