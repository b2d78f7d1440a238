using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host;

// Boots the game and runs the typed commands: what a player's taps, tilts and the editor's inspector would do.
public static class Shell
{
	static GameObject pressed;

	public static void Boot(string dataPath) {
		Engine.Clear();
		Engine.dataPath = dataPath;
		// Unity makes the persistent data folder at start
		Directory.CreateDirectory(dataPath);
		Engine.prefsPath = dataPath.TrimEnd('/', '\\') + ".prefs";
		MnGameUI.justStarted = true;
		pressed = null;
		Scenes.Register();
		Engine.LoadScene(0);
		Engine.Frame();
		// Scene 0's loader opens the menu scene, as its scene event would.
		Object.FindObjectOfType<LoaderHelper>().LoadLevelNoU();
		for (int i = 0; i < 10 && Application.loadedLevel != 1; i++) Engine.Frame();
		Engine.Frame();
	}

	// Runs one command line; returns what the game logged during it and what the command prints.
	public static string Run(string line) {
		var log = Engine.log;
		var logged = new StringWriter();
		Engine.log = logged;
		string result;
		try {
			result = Do(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		} catch (Exception e) {
			result = "error: " + ((e as TargetInvocationException)?.InnerException ?? e).Message + "\n";
		} finally {
			Engine.log = log;
		}
		return logged + result;
	}

	static string Do(string[] a) {
		switch (a.Length > 0 ? a[0] : "") {
			case "": return "";
			case "frames": Engine.Frame(int.Parse(a[1])); return "";
			case "click": Find(a[1]).SendMessage("OnClick"); return "";
			case "call": return Call(a[1], a[2], a.Skip(3).ToArray());
			case "set": return Set(a[1], string.Join(" ", a.Skip(2)));
			case "axis": Input.SetAxis(a[1], F(a[2])); return "";
			case "tilt": Input.SetAcceleration(new Vector3(F(a[1]), F(a[2]), F(a[3]))); return "";
			case "drag": return Drag(a);
			case "move": Find(a[1]).transform.position = new Vector3(F(a[2]), F(a[3]), F(a[4])); return "";
			case "show": return Show(a.Length > 1 ? Find(a[1]) : null);
			case "quit": Application.Quit(); return "";
		}
		return "error: unknown command " + a[0] + "\n";
	}

	//**** finding objects and members by name

	// The first active object of that name (a clone answers to its original's name too).
	public static GameObject Find(string name) {
		foreach (var root in Engine.Roots()) {
			var found = Find(root.transform, name);
			if (found) return found;
		}
		throw new Exception("no active object " + name);
	}

	static GameObject Find(Transform t, string name) {
		if (!t.gameObject.activeInHierarchy) return null;
		if (t.name == name || t.name == name + "(Clone)") return t.gameObject;
		for (int i = 0; i < t.childCount; i++) {
			var found = Find(t.GetChild(i), name);
			if (found) return found;
		}
		return null;
	}

	// "NAME" gives its components and the object; "NAME.Component" that component only.
	static object[] Targets(string spec) {
		int dot = spec.LastIndexOf('.');
		if (dot < 0) {
			var go = Find(spec);
			return go.GetComponents<Component>().Append<object>(go).ToArray();
		}
		var c = Find(spec.Substring(0, dot)).GetComponents<Component>().FirstOrDefault(k => k.GetType().Name == spec.Substring(dot + 1));
		return c ? new object[] { c } : throw new Exception("no component " + spec);
	}

	// The first public method of that name whose parameters take the arguments.
	static string Call(string spec, string method, string[] args) {
		foreach (var target in Targets(spec)) {
			foreach (var m in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Where(k => k.Name == method)) {
				var ps = m.GetParameters();
				if (args.Length > ps.Length || args.Length < ps.Count(p => !p.IsOptional)) continue;
				object[] values;
				try {
					values = ps.Select((p, i) => i < args.Length ? Value(args[i], p.ParameterType) : p.DefaultValue).ToArray();
				} catch (Exception) {
					continue;
				}
				object r = m.Invoke(target, values);
				return m.ReturnType == typeof(void) ? "" : "= " + Text(r) + "\n";
			}
		}
		throw new Exception("no method " + method + " for " + string.Join(" ", args) + " on " + spec);
	}

	// NAME.Component.field, or a field of that field's value: NAME.Component.field.field
	static string Set(string path, string value) {
		var names = path.Split('.');
		if (names.Length < 3) throw new Exception("set NAME.Component.field value");
		object target = Targets(names[0] + "." + names[1])[0];
		for (int i = 2; i < names.Length; i++) {
			var f = target.GetType().GetField(names[i]);
			var p = f == null ? target.GetType().GetProperty(names[i]) : null;
			if (f == null && p == null) throw new Exception("no field " + names[i] + " in " + path);
			if (i < names.Length - 1) target = f != null ? f.GetValue(target) : p.GetValue(target);
			else if (f != null) f.SetValue(target, Value(value, f.FieldType));
			else p.SetValue(target, Value(value, p.PropertyType));
		}
		return "";
	}

	// Text to a parameter's type: numbers, bool, enums, "x,y,z" vectors and "r,g,b[,a]" colours, objects by name.
	static object Value(string s, Type t) {
		if (t == typeof(string)) return s;
		if (t.IsEnum) return Enum.Parse(t, s, true);
		if (t == typeof(Vector3) || t == typeof(Color)) {
			var v = s.Split(',').Select(F).ToArray();
			return t == typeof(Vector3) ? new Vector3(v[0], v[1], v[2])
				: (object)new Color(v[0], v[1], v[2], v.Length > 3 ? v[3] : 1f);
		}
		if (t == typeof(GameObject)) return Find(s);
		if (typeof(Component).IsAssignableFrom(t)) return Find(s).GetComponent(t) ?? throw new Exception("no " + t.Name + " on " + s);
		return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
	}

	static float F(string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static string Text(object o) {
		return o is Object u ? (u ? u.name : "null") : Convert.ToString(o, CultureInfo.InvariantCulture);
	}

	//**** touch

	// Presses NAME, starts a drag 100 px above its centre on the UI camera's screen and drags to (x, y) from its
	// centre; it stays pressed for further drags. Without x y it is released.
	static string Drag(string[] a) {
		var go = Find(a[1]);
		var touch = UICamera.currentTouch;
		if (a.Length < 4) {
			go.SendMessage("OnPress", false);
			pressed = null;
			return "";
		}
		UICamera.currentCamera = Find("UICamera").GetComponent<Camera>();
		Vector2 centre = UICamera.currentCamera.WorldToScreenPoint(go.transform.position);
		if (pressed != go) {
			touch.pos = centre + new Vector2(0, 100);
			go.SendMessage("OnPress", true);
			go.SendMessage("OnDragStart");
			pressed = go;
		}
		Vector2 from = touch.pos, to = centre + new Vector2(F(a[2]), F(a[3]));
		for (int i = 1; i <= 10; i++) {
			var pos = Vector2.Lerp(from, to, i / 10f);
			touch.delta = pos - touch.pos;
			touch.pos = pos;
			go.SendMessage("OnDrag", touch.delta);
		}
		return "";
	}

	//**** the screen: active objects, indented, with labels' texts, sprites' fill, quads and colour, popups' values

	static string Show(GameObject only) {
		var sb = new StringBuilder("[" + Application.loadedLevelName + "]\n");
		foreach (var root in only ? new[] { only } : Engine.Roots()) Show(sb, root.transform, 0);
		if (GUI.labels.Count > 0) sb.Append("gui: ").Append(string.Join(" | ", GUI.labels)).Append('\n');
		return sb.ToString();
	}

	static void Show(StringBuilder sb, Transform t, int depth) {
		if (!t.gameObject.activeInHierarchy) return;
		sb.Append(' ', depth * 2).Append(t.name);
		var label = t.GetComponent<UILabel>();
		if (label) sb.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
		var sprite = t.GetComponent<UIBasicSprite>();
		if (sprite && (sprite.type == UIBasicSprite.Type.Filled || sprite.fillAmount < 1f)) {
			sb.Append(" fill ").Append(sprite.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
		}
		// What the panel would draw of an atlas sprite: its quads and their x range.
		if (sprite is UISprite ui && ui.atlas) {
			var verts = new BetterList<Vector3>();
			ui.OnFill(verts, new BetterList<Vector2>(), new BetterList<Color32>());
			if (verts.size > 0) {
				var xs = verts.buffer.Take(verts.size).Select(v => v.x).ToList();
				var x = string.Join("..", new[] { xs.Min(), xs.Max() }.Select(v => v.ToString("0.#", CultureInfo.InvariantCulture)));
				sb.Append(" quads ").Append(verts.size / 4).Append(" x ").Append(x);
			}
		}
		if (sprite && sprite.color != Color.white) {
			Color c = sprite.color;
			sb.Append(" #").Append(string.Concat(new[] { c.r, c.g, c.b }.Select(v => Mathf.RoundToInt(Mathf.Clamp01(v) * 255).ToString("X2"))));
		}
		var popup = t.GetComponent<UIPopupList>();
		if (popup) sb.Append(" [").Append(popup.value).Append(']');
		sb.Append('\n');
		for (int i = 0; i < t.childCount; i++) Show(sb, t.GetChild(i), depth + 1);
	}
}
