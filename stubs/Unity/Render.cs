// Stand-in for the Unity engine (UnityEngine): camera, renderers, materials, textures, animator, GUI labels.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public RenderTexture targetTexture;
		public static Camera main { get { foreach (Camera c in Engine.Found(typeof(Camera))) if (c.enabled && c.tag == "MainCamera") return c; return null; } }
		// plain perspective on the screen's size; z is the depth along forward
		float Half(float z) => Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f) * z;
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = Half(l.z), w = h * Screen.width / Screen.height;
			return new Vector3(0.5f + l.x / (2f * w), 0.5f + l.y / (2f * h), l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = Half(v.z), w = h * Screen.width / Screen.height;
			return transform.position + transform.rotation * new Vector3((v.x - 0.5f) * 2f * w, (v.y - 0.5f) * 2f * h, v.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 v = WorldToViewportPoint(p); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
	}

	//****
	public class Renderer : Component
	{
		bool visible = true;
		Material shared, own;
		// the host sets it (true at first); a change sends OnBecameVisible/Invisible
		public bool isVisible
		{
			get => visible;
			set { if (visible == value) return; visible = value; gameObject.SendMessage(value ? "OnBecameVisible" : "OnBecameInvisible"); }
		}
		public Material sharedMaterial { get => shared; set { shared = value; own = null; } }
		// the renderer's own copy, made on first read
		public Material material
		{
			get { if (own is null && shared is not null) own = new Material(shared) { name = shared.name + " (Instance)" }; return own; }
			set { shared = value; own = null; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite; }

	public class Material : Object
	{
		Dictionary<string, Color> colors = new();
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Material(Material source)
		{
			name = source.name; mainTexture = source.mainTexture; mainTextureOffset = source.mainTextureOffset;
			colors = new Dictionary<string, Color>(source.colors);
		}
		/// <summary>
		/// The shader is dropped, while a Unity material keeps it.
		/// </summary>
		public Material(Shader shader) { }
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : Color.white;
		public void SetColor(string name, Color value) => colors[name] = value;
	}

	public class Shader : Object { public static Shader Find(string name) => new Shader { name = name }; }

	//****
	public class Texture : Object
	{
		protected int w, h;
		public int width => w;
		public int height => h;
	}
	public class RenderTexture : Texture { public RenderTexture(int width, int height, int depth) { w = width; h = height; } }
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }
	public class Texture2D : Texture
	{
		Color[] px;
		public Texture2D(int width, int height) { w = width; h = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
		Color[] Px => px ??= new Color[w * h];
		public void Apply() { }
		// no GPU here: reading the screen leaves the pixels as they are
		public void ReadPixels(Rect source, int destX, int destY) { }
		// bytes: width, height (int32), then rgba a pixel; LoadImage reads them back
		public byte[] EncodeToJPG()
		{
			var b = new byte[8 + w * h * 4];
			BitConverter.GetBytes(w).CopyTo(b, 0); BitConverter.GetBytes(h).CopyTo(b, 4);
			for (int i = 0; i < w * h; i++) { Color32 c = Px[i]; b[8 + i * 4] = c.r; b[9 + i * 4] = c.g; b[10 + i * 4] = c.b; b[11 + i * 4] = c.a; }
			return b;
		}
		/// <summary>
		/// Reads only the layout written above. PNG or JPEG data, which Unity decodes, gives false
		/// here unless its length happens to fit.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 8) return false;
			int nw = BitConverter.ToInt32(data, 0), nh = BitConverter.ToInt32(data, 4);
			if (nw < 0 || nh < 0 || data.Length != 8 + (long)nw * nh * 4) return false;
			w = nw; h = nh; px = new Color[w * h];
			for (int i = 0; i < w * h; i++) px[i] = new Color32(data[8 + i * 4], data[9 + i * 4], data[10 + i * 4], data[11 + i * 4]);
			return true;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		/// <summary>
		/// The rect and pivot are ignored, while Unity's sprite keeps both.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	//****
	public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }
	// keeps the floats and IK goals it is given
	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new();
		readonly Dictionary<(AvatarIKGoal, int), object> ik = new();
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0f;
		public void SetIKPosition(AvatarIKGoal g, Vector3 p) => ik[(g, 0)] = p;
		public void SetIKRotation(AvatarIKGoal g, Quaternion r) => ik[(g, 1)] = r;
		public void SetIKPositionWeight(AvatarIKGoal g, float w) => ik[(g, 2)] = w;
		public void SetIKRotationWeight(AvatarIKGoal g, float w) => ik[(g, 3)] = w;
	}

	public class LensFlare : Behaviour { public float brightness = 1f, fadeSpeed = 3f; }

	//****
	[Serializable] public class GUIStyle { }
	public static class GUI
	{
		// what OnGUI drew this frame, for the host to print
		public static readonly List<string> labels = new();
		public static void Label(Rect position, string text, GUIStyle style) => labels.Add(text);
	}
}
