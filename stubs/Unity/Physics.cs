// Stand-in for the Unity engine (UnityEngine): box colliders, rigidbodies, triggers, raycasts.
using System.Collections.Generic;

namespace UnityEngine
{
	// every collider is a box
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center, size = Vector3.one;
		public Rigidbody attachedRigidbody { get { for (var t = transform; t is not null; t = t._parent) if (t.gameObject.GetComponent<Rigidbody>() is Rigidbody r) return r; return null; } }
		// world box: the axis-aligned bounds of the rotated, scaled box
		internal void Box(out Vector3 c, out Vector3 half)
		{
			var t = transform; c = t.TransformPoint(center);
			Vector3 s = Vector3.Scale(size, t.lossyScale) / 2f, r = t.rotation * new Vector3(s.x, 0, 0), u = t.rotation * new Vector3(0, s.y, 0), f = t.rotation * new Vector3(0, 0, s.z);
			half = new Vector3(Mathf.Abs(r.x) + Mathf.Abs(u.x) + Mathf.Abs(f.x), Mathf.Abs(r.y) + Mathf.Abs(u.y) + Mathf.Abs(f.y), Mathf.Abs(r.z) + Mathf.Abs(u.z) + Mathf.Abs(f.z));
		}
	}
	public class BoxCollider : Collider { }

	public enum RigidbodyConstraints { None = 0, FreezeRotation = 112 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic; // no gravity here: bodies move by velocity only
		public RigidbodyConstraints constraints;
	}

	public struct RaycastHit
	{
		public float distance;
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> touching = new();
		static List<Collider> Active()
		{
			var l = new List<Collider>();
			foreach (var g in Engine.Scene()) if (g.activeInHierarchy) foreach (var c in g.components) if (c is Collider k && k._enabled) l.Add(k);
			return l;
		}

		// a fixed step: bodies move by velocity, then triggers
		internal static void Step()
		{
			foreach (var g in Engine.Scene())
			{
				if (!g.activeInHierarchy || !(g.GetComponent<Rigidbody>() is Rigidbody b) || b.isKinematic) continue;
				g.transform.position += b.velocity * Time.fixedDeltaTime;
			}
			// Only triggers are reported here: solid colliders neither stop bodies nor get
			// OnCollisionEnter, and OnTriggerStay is never sent. Unity does all three.
			var cs = Active(); int n = cs.Count; var now = new HashSet<(Collider, Collider)>();
			var rb = new Rigidbody[n]; var c = new Vector3[n]; var h = new Vector3[n];
			for (int i = 0; i < n; i++) { rb[i] = cs[i].attachedRigidbody; cs[i].Box(out c[i], out h[i]); }
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++)
					if ((cs[i].isTrigger || cs[j].isTrigger) && (rb[i] ?? rb[j]) is not null && rb[i] != (object)rb[j] && Mathf.Abs(c[i].x - c[j].x) <= h[i].x + h[j].x
						&& Mathf.Abs(c[i].y - c[j].y) <= h[i].y + h[j].y && Mathf.Abs(c[i].z - c[j].z) <= h[i].z + h[j].z) now.Add((cs[i], cs[j]));
			foreach (var p in now) if (!touching.Contains(p)) Tell("OnTriggerEnter", p.Item1, p.Item2);
			foreach (var p in touching) if (!now.Contains(p) && cs.Contains(p.Item1) && cs.Contains(p.Item2)) Tell("OnTriggerExit", p.Item1, p.Item2);
			touching.Clear(); touching.UnionWith(now);
		}
		// to both colliders' objects and their rigidbodies' objects
		static void Tell(string message, Collider a, Collider b) { Send(a, message, b); Send(b, message, a); }
		static void Send(Collider to, string message, Collider other)
		{
			if (to.destroyed || other.destroyed) return;
			to.gameObject.SendMessage(message, other);
			var r = to.attachedRigidbody;
			if (r is not null && r.gameObject != to.gameObject) r.gameObject.SendMessage(message, other);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized; bool hit = false;
			float[] dir = { d.x, d.y, d.z };
			foreach (var c in Active())
			{
				if ((layerMask & 1 << c.gameObject.layer) == 0) continue;
				c.Box(out var center, out var half);
				float[] o = { origin.x - center.x, origin.y - center.y, origin.z - center.z }, h = { half.x, half.y, half.z };
				float near = 0f, far = maxDistance; int axis = -1;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Mathf.Abs(dir[i]) < 1e-8f) { if (Mathf.Abs(o[i]) > h[i]) near = far + 1f; continue; }
					float t1 = (-h[i] - o[i]) / dir[i], t2 = (h[i] - o[i]) / dir[i];
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					if (t1 >= near) { near = t1; axis = i; }
					if (t2 < far) far = t2;
				}
				// a ray starting inside a box misses it, as in Unity; one starting on its face hits at 0
				if (near > far || axis < 0 || hit && near >= hitInfo.distance) continue;
				hit = true;
				hitInfo = new RaycastHit { distance = near };
			}
			return hit;
		}
	}
}
