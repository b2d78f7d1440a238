// Stand-in for the Unity engine (UnityEngine): Object, GameObject, components, attributes, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		readonly int id = ++lastId;
		string _name = "";
		internal bool destroyed;
		public string name
		{
			get => this is Component c && c.gameObject is not null ? c.gameObject.name : _name;
			set { if (this is Component c && c.gameObject is not null) c.gameObject.name = value; else _name = value; }
		}
		public override string ToString() => name + " (" + GetType().FullName + ")";
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => id;

		// a destroyed object equals null, as in Unity
		static bool Dead(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);

		public static void Destroy(Object obj, float t = 0f) { if (obj is not null) Engine.destroys.Add((obj, Time.time + t)); }
		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			// For a child object, this marks its root as kept. Unity keeps only root objects and,
			// for a child, logs a warning instead.
			if (go is not null) go.transform.root.gameObject.kept = true;
		}
		public static T FindObjectOfType<T>() where T : Object { foreach (T o in Engine.Found(typeof(T))) return o; return null; }
		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, true, position, rotation);
	}

	//****
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new();
		internal bool active = true, asset, kept;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }
		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			asset = Engine.assetDepth > 0;
			transform = new Transform { gameObject = this }; components.Add(transform);
			if (!asset) Engine.all.Add(this);
		}
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform._parent is null || transform._parent.gameObject.activeInHierarchy);
		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy; active = value; Engine.ActiveChanged(this, was);
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this; Engine.Defaults(c); components.Add(c);
			if (c is MonoBehaviour m && activeInHierarchy && Engine.Live(this)) { Engine.AwakeOne(m); Engine.EnableOne(m); }
			return c;
		}
		public T GetComponent<T>() { foreach (var c in components) if (c is T t) return t; return default(T); }
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public T[] GetComponents<T>() { var l = new List<T>(); foreach (var c in components) if (c is T t) l.Add(t); return l.ToArray(); }
		public T GetComponentInParent<T>()
		{
			for (var t = transform; t is not null; t = t._parent) if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T>() is T c) return c;
			return default(T);
		}
		// to the scripts of an active object
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			foreach (var c in components.ToArray()) if (c is MonoBehaviour m && !m.destroyed) Engine.Call(m, methodName, value);
		}
		/// <summary>
		/// Any tag string matches here, and a tag that is not defined gives an empty array, unlike
		/// Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Scene().FindAll(g => g.activeInHierarchy && g.tag == tag).ToArray();
	}

	//****
	public class Component : Object
	{
		internal bool _enabled = true;
		public GameObject gameObject { get; internal set; }
		public virtual Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled
		{
			get => _enabled;
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour m && gameObject.activeInHierarchy && Engine.Live(gameObject)) { if (value) Engine.EnableOne(m); else Engine.DisableOne(m); }
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnabled;
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
		// go on while the object is inactive
		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add(new Engine.Later { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName);
	}

	public class ScriptableObject : Object
	{
		/// <summary>
		/// Only fills serialized defaults. Unity's CreateInstance also calls Awake and OnEnable on
		/// the new object.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject { var o = (T)Activator.CreateInstance(typeof(T), true); Engine.Defaults(o); return o; }
	}

	//****
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }
	public class ExecuteInEditMode : Attribute { }

	//**** Instantiate: refs into the tree go to the clones; arrays, lists, serializable classes deep;
	// delegates and [NonSerialized] fields not copied
	public static partial class Engine
	{
		internal static Object Clone(Object o, bool place = false, Vector3 pos = default, Quaternion rot = default)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var src = o as GameObject ?? ((Component)o).gameObject;
			var copy = CloneTree(src, map); var t = copy.transform;
			foreach (var kv in new List<KeyValuePair<object, object>>(map)) if (kv.Key is Component c && !(c is Transform)) CopyFields(c, kv.Value, map);
			copy.name = src.name + "(Clone)";
			t.localPosition = place ? pos : src.transform.position; t.localRotation = place ? rot : src.transform.rotation;
			if (Live(copy) && copy.activeInHierarchy) Wake(copy);
			return (Object)map[o];
		}
		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
			Transform s = src.transform, t = g.transform;
			map[src] = g; map[s] = t;
			t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
			foreach (var c in src.components)
				if (!(c is Transform)) { var n = (Component)New(c.GetType()); n.gameObject = g; n._enabled = c._enabled; g.components.Add(n); map[c] = n; }
			foreach (var ch in s.children) { var k = CloneTree(ch.gameObject, map).transform; k._parent = t; t.children.Add(k); }
			return g;
		}
		static object New(Type t) => t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
		static bool Base(Type t) => t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject);
		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (var t = type; !Base(t); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
					if (!f.IsInitOnly && !f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType)) yield return f;
		}
		// a plain class Unity would serialize
		static bool Serial(Type t) => t.IsClass && !t.IsAbstract && t.IsSerializable && !t.IsGenericType && !typeof(Object).IsAssignableFrom(t)
			&& !typeof(Delegate).IsAssignableFrom(t) && (t.Namespace == null || !t.Namespace.StartsWith("System"));
		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			// Private fields are copied too, even without [SerializeField]. Unity's Instantiate
			// copies only the fields it serializes, so other fields keep the values the clone's
			// constructor gave them.
			foreach (var f in Fields(from.GetType())) { object c = Copy(f.GetValue(from), map); if (c != Skip) f.SetValue(to, c); }
		}
		static readonly object Skip = new object();
		static object Copy(object v, Dictionary<object, object> map)
		{
			if (v is null || v is string || v.GetType().IsValueType) return v;
			if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
			var t = v.GetType();
			if (v is Array a && a.Rank == 1)
			{
				var b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) { object e = a.GetValue(i), c = Copy(e, map); b.SetValue(c == Skip ? e : c, i); }
				return b;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var l = (IList)Activator.CreateInstance(t);
				foreach (var e in (IList)v) { var c = Copy(e, map); l.Add(c == Skip ? e : c); }
				return l;
			}
			if (!Serial(t)) return Skip;
			var p = New(t); CopyFields(v, p, map); return p;
		}
		// as Unity serializes: public or [SerializeField] strings, arrays, lists, serializable classes not null
		internal static void Defaults(object o, int depth = 0)
		{
			foreach (var f in Fields(o.GetType()))
			{
				if (!f.IsPublic && !f.IsDefined(typeof(SerializeField)) || f.GetValue(o) != null) continue;
				Type t = f.FieldType; object v = null;
				if (t == typeof(string)) v = "";
				else if (t.IsArray && t.GetArrayRank() == 1) v = Array.CreateInstance(t.GetElementType(), 0);
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(t);
				else if (Serial(t) && t.GetConstructor(Type.EmptyTypes) != null && depth < 7) { v = Activator.CreateInstance(t); Defaults(v, depth + 1); }
				if (v != null) f.SetValue(o, v);
			}
		}
	}
}
