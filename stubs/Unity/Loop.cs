// Stand-in for the Unity engine (UnityEngine): the player loop (Engine), scenes, messages, coroutines, Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		public static float step = 0.02f;
		public static string dataPath = Path.Combine(Path.GetTempPath(), "unitygame", "data");
		public static string prefsPath = Path.Combine(Path.GetTempPath(), "unitygame", "prefs.txt");
		public static TextWriter log = Console.Out;
		public static bool quit;

		internal class Later { public MonoBehaviour owner; public string method; public float at, repeat; }
		internal static readonly List<GameObject> all = new();
		internal static readonly List<(Object obj, float at)> destroys = new();
		internal static readonly List<Later> invokes = new();
		internal static readonly List<AsyncOperation> loads = new();
		static readonly List<Coroutine> routines = new();
		static readonly List<MonoBehaviour> starting = new();
		static readonly Dictionary<int, (string name, Action build)> scenes = new();
		internal static int assetDepth, pendingLoad = -1;
		// what the services answer on the next frame
		internal static Action answers;
		static bool building;
		static float fixedAcc;

		//**** for the host
		public static void AddScene(int index, string name, Action build) => scenes[index] = (name, build);
		public static void LoadScene(int index) => Load(index);
		public static void Frame(int count = 1) { for (int i = 0; i < count; i++) OneFrame(); }
		public static GameObject Asset(Func<GameObject> make) { assetDepth++; try { return make(); } finally { assetDepth--; } }
		public static IEnumerable<GameObject> Roots() => Scene().FindAll(g => g.transform.parent is null);
		public static void Clear()
		{
			foreach (var g in Roots()) DestroyNow(g);
			all.Clear(); destroys.Clear(); invokes.Clear(); routines.Clear(); loads.Clear(); starting.Clear(); scenes.Clear(); Physics.touching.Clear();
			pendingLoad = -1; answers = null; assetDepth = 0; building = false; fixedAcc = 0f; quit = false; Application.level = 0;
			Time.time = Time.unscaledTime = 0f; Time.frameCount = 0; Time.timeScale = 1f;
			Input.axes.Clear(); Input.acceleration = Vector3.zero; GUI.labels.Clear(); Random.InitState(0); PlayerPrefs.prefs = null; AudioListener.pause = false;
		}

		//**** one frame
		static void OneFrame()
		{
			RunStarts();
			var now = answers; answers = null; now?.Invoke();
			Time.inFixed = true;
			// With step and fixedDeltaTime both 0.02 and timeScale 1 there is exactly one
			// FixedUpdate per frame, and at timeScale 0.5 there is one every second frame; Unity
			// takes the count from the measured frame time, so its count varies from frame to
			// frame.
			for (fixedAcc += step * Time.timeScale; fixedAcc >= Time.fixedDeltaTime - 1e-6f; fixedAcc -= Time.fixedDeltaTime) { Each("FixedUpdate"); Physics.Step(); }
			Time.inFixed = false;
			RunStarts();
			Each("Update");
			Resume(false);
			foreach (var i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || Time.time + 1e-5f < i.at) continue;
				if (i.repeat > 0f && !i.owner.destroyed) i.at += i.repeat; else invokes.Remove(i);
				if (!i.owner.destroyed) Call(i.owner, i.method);
			}
			Each("LateUpdate");
			// Called once per frame with layer 0 and after LateUpdate, whereas Unity calls it for
			// each IK layer during the animation step, before LateUpdate.
			Each("OnAnimatorIK", 0, g => g.GetComponent<Animator>() is Animator a && a.enabled);
			Each("OnPostRender", null, g => g.GetComponent<Camera>() is Camera c && c.enabled);
			GUI.labels.Clear();
			Each("OnGUI");
			Resume(true);
			RunDestroys();
			// A load adds 0.3 per frame up to 0.9, so it takes three frames, and the scene swaps
			// on a later frame; Unity's progress follows the real loading work.
			foreach (var op in loads.ToArray())
				if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.3f + 1e-5f);
				else if (op.allowSceneActivation) { loads.Remove(op); Load(op.level); op.progress = 1f; op.isDone = true; }
			if (pendingLoad >= 0) { int l = pendingLoad; pendingLoad = -1; Load(l); }
			Time.time += step * Time.timeScale; Time.unscaledTime += step; Time.frameCount++;
		}
		static void RunStarts()
		{
			foreach (var m in starting.ToArray())
				if (m.destroyed) starting.Remove(m);
				else if (m._enabled && m.gameObject.activeInHierarchy) { m.started = true; starting.Remove(m); Call(m, "Start"); }
		}
		// to the started, enabled scripts of active objects
		static void Each(string message, object arg = null, Func<GameObject, bool> where = null)
		{
			foreach (var g in Scene())
				if (g.activeInHierarchy && (where == null || where(g)))
					foreach (var c in g.components.ToArray())
						if (c is MonoBehaviour m && m.started && m._enabled && !m.destroyed && g.activeInHierarchy) Call(m, message, arg);
		}
		static void RunDestroys()
		{
			foreach (var d in destroys.ToArray()) if (Time.time + 1e-5f >= d.at) { destroys.Remove(d); DestroyNow(d.obj); }
			all.RemoveAll(g => g.destroyed);
		}

		//**** scenes
		internal static int SceneIndex(string name) { foreach (var s in scenes) if (s.Value.name == name) return s.Key; return -1; }
		internal static string SceneName(int index) => scenes.TryGetValue(index, out var s) ? s.name : "";
		static void Load(int index)
		{
			if (!scenes.TryGetValue(index, out var s)) { Debug.LogError("Scene " + index + " couldn't be loaded: not added"); return; }
			foreach (var g in Roots()) if (!g.kept) DestroyNow(g);
			all.RemoveAll(g => g.destroyed);
			int first = all.Count;
			Application.level = index;
			building = true;
			try { s.build(); } finally { building = false; }
			foreach (var g in all.GetRange(first, all.Count - first)) if (!g.destroyed && g.activeInHierarchy) WakeOne(g);
			RunDestroys();
			foreach (var g in Scene())
				if (g.activeInHierarchy) foreach (var c in g.components.ToArray()) if (c is MonoBehaviour m && m.awoken && !m.destroyed) Call(m, "OnLevelWasLoaded", index);
		}

		//**** scene objects in creation order; not assets (made inside Asset)
		internal static bool Live(GameObject g) => !building && !g.asset && !g.destroyed;
		internal static List<GameObject> Scene() => all.FindAll(g => !g.destroyed);
		internal static IEnumerable<Object> Found(Type type)
		{
			foreach (var g in Scene()) if (g.activeInHierarchy) foreach (var c in g.components) if (type.IsInstanceOfType(c)) yield return c;
		}
		internal static void ActiveChanged(GameObject g, bool was)
		{
			if (was == g.activeInHierarchy || !Live(g)) return;
			if (was) Sleep(g); else Wake(g);
		}
		static void Wake(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			WakeOne(g);
			foreach (var t in g.transform.children.ToArray()) if (t.gameObject.active) Wake(t.gameObject);
		}
		// Awake all the object's scripts, then OnEnable the enabled ones
		static void WakeOne(GameObject g)
		{
			foreach (var c in g.components.ToArray()) if (c is MonoBehaviour m && !m.destroyed && g.activeInHierarchy) AwakeOne(m);
			foreach (var c in g.components.ToArray()) if (c is MonoBehaviour m && !m.destroyed && g.activeInHierarchy) EnableOne(m);
		}
		static void Sleep(GameObject g)
		{
			foreach (var c in g.components.ToArray()) if (c is MonoBehaviour m) { DisableOne(m); StopRoutines(m); }
			foreach (var t in g.transform.children.ToArray()) if (t.gameObject.active) Sleep(t.gameObject);
		}
		internal static void AwakeOne(MonoBehaviour m) { if (m.awoken) return; m.awoken = true; starting.Add(m); Call(m, "Awake"); }
		internal static void EnableOne(MonoBehaviour m) { if (m.onEnabled || !m._enabled || !m.awoken) return; m.onEnabled = true; Call(m, "OnEnable"); }
		internal static void DisableOne(MonoBehaviour m) { if (!m.onEnabled) return; m.onEnabled = false; Call(m, "OnDisable"); }

		internal static void DestroyNow(Object o)
		{
			// A Transform is skipped silently, while Unity logs an error when asked to destroy
			// one.
			if (o is null || o.destroyed || o is Transform) return;
			if (o is GameObject g)
			{
				if (Live(g) && g.activeInHierarchy) Sleep(g);
				Kill(g);
				g.transform.parent?.children.Remove(g.transform);
				return;
			}
			if (o is MonoBehaviour m) { DisableOne(m); Gone(m); }
			if (o is Component c) c.gameObject.components.Remove(c);
			o.destroyed = true;
		}
		static void Kill(GameObject g)
		{
			foreach (var c in g.components.ToArray()) { if (c is MonoBehaviour m) Gone(m); c.destroyed = true; }
			g.destroyed = true;
			foreach (var t in g.transform.children.ToArray()) Kill(t.gameObject);
		}
		static void Gone(MonoBehaviour m) { if (m.awoken) Call(m, "OnDestroy"); StopRoutines(m); }

		//**** messages: by name from the most derived type up, any access; cached
		static readonly Dictionary<(Type, string), (MethodInfo m, Type arg)> methods = new();
		static (MethodInfo m, Type arg) Lookup(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var r)) return r;
			for (var t = type; r.m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var mi in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				{
					var ps = mi.GetParameters();
					if (mi.Name == name && ps.Length <= 1) { r = (mi, ps.Length == 1 ? ps[0].ParameterType : null); break; }
				}
			return methods[(type, name)] = r;
		}
		// an exception is logged and the loop goes on; an IEnumerator result runs as a coroutine
		internal static void Call(MonoBehaviour b, string name, object arg = null)
		{
			var (m, at) = Lookup(b.GetType(), name);
			if (m == null) return;
			try
			{
				object r = m.Invoke(b, at == null ? null : new[] { arg ?? (at.IsValueType ? Activator.CreateInstance(at) : null) });
				if (r is IEnumerator e && b.gameObject.activeInHierarchy) StartRoutine(b, e);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
		}

		//**** coroutines: run to the first yield at once
		internal static Coroutine StartRoutine(MonoBehaviour m, IEnumerator e)
		{
			if (!m.gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started: " + m.name + " is inactive"); return null; }
			var co = new Coroutine { owner = m };
			co.stack.Push(e); routines.Add(co); Step(co);
			return co;
		}
		internal static void StopRoutines(MonoBehaviour m) { foreach (var co in routines.ToArray()) if (co.owner == (object)m) { co.done = true; routines.Remove(co); } }
		static void Step(Coroutine co)
		{
			try
			{
				while (!co.done)
				{
					if (co.stack.Count == 0) { co.done = true; routines.Remove(co); foreach (var o in routines.ToArray()) if (o.wait == co) Step(o); return; }
					var top = co.stack.Peek();
					if (!top.MoveNext()) { co.stack.Pop(); continue; }
					object y = top.Current;
					if (y is IEnumerator e) { co.stack.Push(e); continue; }
					if (y is Coroutine d && d.done) continue;
					co.wait = y; co.frame = Time.frameCount;
					if (y is WaitForSeconds w) co.until = Time.time + w.seconds;
					return;
				}
			}
			catch (Exception ex) { Debug.LogException(ex); co.done = true; routines.Remove(co); }
		}
		static void Resume(bool endOfFrame)
		{
			foreach (var co in routines.ToArray())
			{
				object w = co.wait;
				bool go = endOfFrame ? w is WaitForEndOfFrame
					: w is WaitForEndOfFrame ? false
					: w is WaitForSeconds ? co.frame < Time.frameCount && Time.time + 1e-5f >= co.until
					: w is Coroutine c ? c.done
					: w is AsyncOperation a ? a.isDone
					: co.frame < Time.frameCount;
				if (go && !co.done) Step(co);
			}
		}
	}

	//****
	public static class Time
	{
		internal static bool inFixed;
		public static float timeScale = 1f, fixedDeltaTime = 0.02f;
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		/// <summary>
		/// Moves only with the frame, as unscaledTime does, and holds still within a frame, unlike
		/// Unity, where it reads the real clock.
		/// </summary>
		public static float realtimeSinceStartup => unscaledTime;
		public static int frameCount { get; internal set; }
		/// <summary>
		/// Each frame counts as Engine.step times timeScale, 0.02 s by default, rather than the
		/// measured frame time that Unity gives.
		/// </summary>
		public static float deltaTime => inFixed ? fixedDeltaTime : Engine.step * timeScale;
		public static float unscaledDeltaTime => Engine.step;
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner; internal readonly Stack<IEnumerator> stack = new();
		internal object wait; internal int frame; internal float until; internal bool done;
	}
	public class AsyncOperation : YieldInstruction
	{
		internal int level;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation = true;
	}
}
