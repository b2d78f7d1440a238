using System;
using UnityEngine;

namespace Host;

// What a scene file holds, in code: objects, components with their inspector values, button wiring, blank art.
static partial class Scenes
{
	static Texture2D blank;
	static Sprite blankSprite;

	static GameObject Go(string name, GameObject parent = null, bool active = true, string tag = null) {
		var g = new GameObject(name);
		if (parent) g.transform.SetParent(parent.transform, false);
		if (tag != null) g.tag = tag;
		g.SetActive(active);
		return g;
	}

	static GameObject Go(string name, GameObject parent, Vector3 position, float yaw = 0) {
		var g = Go(name, parent);
		g.transform.position = position;
		g.transform.rotation = Quaternion.Euler(0, yaw, 0);
		return g;
	}

	static T Add<T>(GameObject g, Action<T> set = null) where T : Component {
		var c = g.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	// A singleton on its own object named after it.
	static T Single<T>(bool keep = false, string tag = null) where T : Singleton<T> {
		var c = Add<T>(Go(typeof(T).Name, null, true, tag));
		c.dontDestroy = keep;
		return c;
	}

	static UILabel Label(string name, GameObject parent, string text = "") {
		var l = Add<UILabel>(Go(name, parent));
		l.text = text;
		return l;
	}

	static UISprite Bar(string name, GameObject parent) {
		return Add<UISprite>(Go(name, parent), s => s.type = UIBasicSprite.Type.Filled);
	}

	static UI2DSprite Picture(string name, GameObject parent) {
		return Add<UI2DSprite>(Go(name, parent), s => s.sprite2D = blankSprite);
	}

	static EventDelegate Del(MonoBehaviour target, string method, params object[] args) {
		var d = new EventDelegate(target, method);
		for (int i = 0; i < args.Length; i++) d.parameters[i].value = args[i];
		return d;
	}

	// A button: a tap (OnClick) runs the public handler, as NGUI's event trigger does.
	static GameObject Button(string name, GameObject parent, MonoBehaviour target, string method, params object[] args) {
		var g = Go(name, parent);
		Add<UIEventTrigger>(g).onClick.Add(Del(target, method, args));
		return g;
	}

	// A popup list whose change runs the handler.
	static UIPopupList Popup(string name, GameObject parent, MonoBehaviour target, string method) {
		var p = Add<UIPopupList>(Go(name, parent));
		p.onChange.Add(Del(target, method));
		return p;
	}

	// A box the car can drive into; kept out of the raycasts.
	static GameObject Trigger(string name, GameObject parent, Vector3 position, float yaw = 0, string tag = null) {
		var g = Go(name, parent, position, yaw);
		g.layer = 2;
		if (tag != null) g.tag = tag;
		Add<BoxCollider>(g, c => { c.isTrigger = true; c.size = new Vector3(8, 4, 1); });
		return g;
	}

	// Shown or hidden by LayoutSetup's broadcasts.
	static GameObject Listen(GameObject g, string eventType, string key) {
		Add<LayoutListener>(g, l => { l.eventType = eventType; l.key = key; });
		return g;
	}

	static Material Mat(string name, Color color) {
		var m = new Material(Shader.Find("Standard"));
		m.name = name;
		m.color = color;
		return m;
	}

	static T Render<T>(string name, GameObject parent, Material material) where T : Renderer {
		return Add<T>(Go(name, parent), r => r.sharedMaterial = material);
	}
}
