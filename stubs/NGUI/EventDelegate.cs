// Stand-in for NGUI's EventDelegate: a callback, or a method of a target found by name with parameters.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

[Serializable]
public class EventDelegate {
	public delegate void Callback ();

	[Serializable]
	public class Parameter { public object value; }

	public MonoBehaviour target;
	public string methodName;
	public Parameter[] parameters;
	[NonSerialized] Callback mCallback;

	const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	public EventDelegate (Callback call) { mCallback = call; }
	// The parameters are made from the first method of that name; their values start at its defaults.
	public EventDelegate (MonoBehaviour target, string methodName) {
		this.target = target;
		this.methodName = methodName;
		MethodInfo m = Array.Find(target.GetType().GetMethods(Flags), x => x.Name == methodName);
		if (m == null) return;
		ParameterInfo[] ps = m.GetParameters();
		parameters = new Parameter[ps.Length];
		for (int i = 0; i < ps.Length; i++)
			parameters[i] = new Parameter { value = ps[i].HasDefaultValue ? ps[i].DefaultValue : ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null };
	}

	// Runs the callback, or the target's method whose parameters take the values given.
	public bool Execute () {
		if (mCallback != null) { mCallback(); return true; }
		if (target == null || string.IsNullOrEmpty(methodName)) return false;
		int n = parameters == null ? 0 : parameters.Length;
		object[] args = new object[n];
		for (int i = 0; i < n; i++) args[i] = parameters[i].value;
		foreach (MethodInfo m in target.GetType().GetMethods(Flags)) {
			if (m.Name != methodName) continue;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length != n) continue;
			bool fits = true;
			for (int i = 0; i < n; i++) fits &= args[i] == null ? !ps[i].ParameterType.IsValueType : ps[i].ParameterType.IsInstanceOfType(args[i]);
			if (!fits) continue;
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return true;
		}
		Debug.LogWarning("EventDelegate: no method " + methodName + " on " + target.GetType().Name);
		return false;
	}

	/// <summary>
	/// This stub runs the delegates in list order and removes none; NGUI's own version removes
	/// delegates marked oneShot after they run, and this stub has no oneShot flag at all.
	/// </summary>
	public static void Execute (List<EventDelegate> list) {
		if (list == null) return;
		for (int i = 0; i < list.Count; i++) if (list[i] != null) list[i].Execute();
	}
	public static EventDelegate Set (List<EventDelegate> list, Callback callback) {
		if (list == null) return null;
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}
}
