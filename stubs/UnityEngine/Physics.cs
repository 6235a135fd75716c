// Stand-in for Unity's 2D and 3D physics as the game's scripts use them: colliders as boxes and
// circles (offset, scaled, rotation ignored), rigidbodies moved by their velocity once a frame,
// contact and trigger messages, Raycast and OverlapCircle. Plain C#, not Unity's or Box2D's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
		public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? Host.LayerNames[layer] : ""; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }

		internal Vector2 Center { get { Vector3 s = transform.lossyScale; return (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y); } }
		internal virtual bool IsCircle { get { return false; } }
		internal virtual Vector2 Extents { get { return new Vector2(0.5f, 0.5f); } }
		internal virtual float Radius { get { return 0; } }
		internal bool Live { get { return enabledValue && !destroyed && !gameObject.isPrefab && gameObject.activeInHierarchy; } }

		internal bool Contains(Vector2 p)
		{
			Vector2 d = p - Center;
			if (IsCircle) return d.sqrMagnitude <= Radius * Radius;
			return Math.Abs(d.x) <= Extents.x && Math.Abs(d.y) <= Extents.y;
		}

		internal bool Overlaps(Collider2D o)
		{
			if (IsCircle && o.IsCircle) { float r = Radius + o.Radius; return (Center - o.Center).sqrMagnitude <= r * r; }
			if (IsCircle) return o.Overlaps(this);
			if (o.IsCircle) return BoxCircle(Center, Extents, o.Center, o.Radius);
			return Math.Abs(Center.x - o.Center.x) <= Extents.x + o.Extents.x && Math.Abs(Center.y - o.Center.y) <= Extents.y + o.Extents.y;
		}

		internal static bool BoxCircle(Vector2 c, Vector2 e, Vector2 p, float r)
		{
			Vector2 q = new Vector2(Mathf.Clamp(p.x, c.x - e.x, c.x + e.x), Mathf.Clamp(p.y, c.y - e.y, c.y + e.y));
			return (q - p).sqrMagnitude <= r * r;
		}

		// Distance along a unit direction at which the ray enters this shape, or -1.
		internal float Cast(Vector2 o, Vector2 d)
		{
			Vector2 c = Center;
			if (IsCircle)
			{
				Vector2 m = o - c;
				float b = Vector2.Dot(m, d), cc = m.sqrMagnitude - Radius * Radius, disc = b * b - cc;
				if (disc < 0) return -1;
				float t = -b - (float)Math.Sqrt(disc);
				return t >= 0 ? t : -1;
			}
			Vector2 e = Extents;
			float tmin = 0, tmax = float.MaxValue;
			float[] oo = { o.x, o.y }, dd = { d.x, d.y }, lo = { c.x - e.x, c.y - e.y }, hi = { c.x + e.x, c.y + e.y };
			for (int i = 0; i < 2; i++)
			{
				if (Math.Abs(dd[i]) < 1e-9f) { if (oo[i] < lo[i] || oo[i] > hi[i]) return -1; continue; }
				float t1 = (lo[i] - oo[i]) / dd[i], t2 = (hi[i] - oo[i]) / dd[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
				if (tmin > tmax) return -1;
			}
			return tmin;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 Extents { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override bool IsCircle { get { return true; } }
		internal override float Radius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
	}

	/// <summary>Taken as its bounding box.</summary>
	public class PolygonCollider2D : Collider2D
	{
		public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };
		internal override Vector2 Extents
		{
			get
			{
				Vector3 s = transform.lossyScale;
				float w = points.Max(p => p.x) - points.Min(p => p.x), h = points.Max(p => p.y) - points.Min(p => p.y);
				return new Vector2(Math.Abs(w * s.x) / 2, Math.Abs(h * s.y) / 2);
			}
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;
		public float gravityScale = 1;
		public bool isKinematic;
		public bool fixedAngle;
		internal Vector2 force;

		public void AddForce(Vector2 f) { force += f; }
		public void AddRelativeForce(Vector2 f) { force += (Vector2)(transform.rotation * (Vector3)f); }
	}

	public class Collision2D
	{
		public Collider2D collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		internal static Dictionary<Tuple<Collider2D, Collider2D>, bool> contacts = new Dictionary<Tuple<Collider2D, Collider2D>, bool>();

		static List<Collider2D> Colliders(int mask)
		{
			return Host.objects.Where(g => !g.destroyed && g.activeInHierarchy && (mask & (1 << g.layer)) != 0)
				.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.Live).ToList();
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return Raycast(origin, direction, float.PositiveInfinity, DefaultRaycastLayers); }
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return Raycast(origin, direction, distance, DefaultRaycastLayers); }
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			Vector2 d = direction.normalized;
			RaycastHit2D best = new RaycastHit2D();
			float bestT = float.MaxValue;
			foreach (Collider2D c in Colliders(layerMask))
			{
				// A collider that holds the origin is skipped, unlike Unity, whose 2D queries by
				// default report such a collider as hit at the origin (queriesStartInColliders).
				if (c.Contains(origin)) continue;
				float t = c.Cast(origin, d);
				if (t >= 0 && t <= distance && t < bestT) { bestT = t; best = new RaycastHit2D { collider = c, point = origin + d * t }; }
			}
			return best;
		}

		public static Collider2D OverlapCircle(Vector2 point, float radius) { return OverlapCircle(point, radius, DefaultRaycastLayers); }
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			foreach (Collider2D c in Colliders(layerMask))
			{
				if (c.IsCircle ? (c.Center - point).sqrMagnitude <= (c.Radius + radius) * (c.Radius + radius) : Collider2D.BoxCircle(c.Center, c.Extents, point, radius))
					return c;
			}
			return null;
		}

		internal static void Step()
		{
			foreach (Rigidbody2D rb in Host.objects.ToList().Where(g => !g.destroyed && !g.isPrefab && g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
			{
				if (rb.isKinematic) { rb.force = Vector2.zero; continue; }
				// Gravity and gravityScale are never applied, and the summed force changes
				// velocity by force / mass once per step with no time factor. In Unity, forces act
				// over the time step and gravity pulls non-kinematic bodies. Overlapping solid
				// colliders are reported here but never pushed apart.
				rb.velocity += rb.force / rb.mass;
				rb.force = Vector2.zero;
				rb.transform.position += (Vector3)(rb.velocity * Time.deltaTime);
			}

			List<Collider2D> all = Colliders(~0);
			HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (a.gameObject == b.gameObject || (ra == null && rb == null) || (ra != null && ra == rb)) continue;
					if (a.Overlaps(b)) touching.Add(Tuple.Create(a, b));
				}

			foreach (Tuple<Collider2D, Collider2D> pair in touching.Where(k => k.Item1.Live && k.Item2.Live))
			{
				bool known = contacts.ContainsKey(pair);
				bool trigger = known ? contacts[pair] : (pair.Item1.isTrigger || pair.Item2.isTrigger);
				contacts[pair] = trigger;
				Send(pair, trigger, known ? "Stay" : "Enter");
			}
			foreach (Tuple<Collider2D, Collider2D> pair in contacts.Keys.Where(k => !touching.Contains(k)).ToList())
			{
				bool trigger = contacts[pair];
				contacts.Remove(pair);
				if (!pair.Item1.destroyed && !pair.Item2.destroyed) Send(pair, trigger, "Exit");
			}
		}

		// A collider disabled or deactivated ends its contacts at once, with the exit message.
		internal static void End(Collider2D c)
		{
			bool trigger;
			foreach (Tuple<Collider2D, Collider2D> pair in contacts.Keys.Where(k => (object)k.Item1 == c || (object)k.Item2 == c).ToList())
				if (contacts.Remove(pair, out trigger)) Send(pair, trigger, "Exit");
		}

		static void Send(Tuple<Collider2D, Collider2D> pair, bool trigger, string phase)
		{
			Deliver(pair.Item1, pair.Item2, trigger, phase);
			Deliver(pair.Item2, pair.Item1, trigger, phase);
		}

		static void Deliver(Collider2D self, Collider2D other, bool trigger, string phase)
		{
			if (self.gameObject.destroyed) return;
			string name = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
			object arg = trigger ? (object)other : new Collision2D { collider = other };
			foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
				if (!m.destroyed && m.awoken) Host.Call(m, name, arg, true);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Vector3 Center { get { return transform.position; } }
		internal virtual Vector3 Extents { get { Vector3 s = transform.lossyScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2; } }
		internal bool Live { get { return enabled && !destroyed && !gameObject.isPrefab && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center { get { return transform.position + Vector3.Scale(transform.lossyScale, center); } }
		internal override Vector3 Extents { get { Vector3 s = Vector3.Scale(transform.lossyScale, size); return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2; } }
	}

	public class CharacterController : Collider
	{
		/// <summary>
		/// The object moves by the full motion with no collision checks and nothing is returned,
		/// unlike Unity's Move, which stops or slides against colliders and returns CollisionFlags.
		/// </summary>
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		internal static Dictionary<Tuple<Collider, Collider>, bool> contacts = new Dictionary<Tuple<Collider, Collider>, bool>();

		static List<Collider> Colliders()
		{
			return Host.objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live).ToList();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			// No layer mask is taken, so every live collider can be hit, unlike Unity, whose
			// default mask leaves out the Ignore Raycast layer.
			foreach (Collider c in Colliders())
			{
				Vector3 lo = c.Center - c.Extents, hi = c.Center + c.Extents, o = ray.origin, d = ray.direction;
				float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, l = { lo.x, lo.y, lo.z }, h = { hi.x, hi.y, hi.z };
				float tmin = 0, tmax = float.MaxValue;
				bool inside = true, miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					if (oo[i] < l[i] || oo[i] > h[i]) inside = false;
					if (Math.Abs(dd[i]) < 1e-9f) { if (oo[i] < l[i] || oo[i] > h[i]) miss = true; continue; }
					float t1 = (l[i] - oo[i]) / dd[i], t2 = (h[i] - oo[i]) / dd[i];
					tmin = Math.Max(tmin, Math.Min(t1, t2));
					tmax = Math.Min(tmax, Math.Max(t1, t2));
					if (tmin > tmax) miss = true;
				}
				if (miss || inside || tmin > maxDistance || tmin >= best) continue;
				best = tmin;
				hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(tmin) };
			}
			return hitInfo.collider != null;
		}

		internal static void Step()
		{
			List<Collider> all = Colliders();
			HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// Pairs count without any rigidbody and only when one side is a trigger. Unity
					// needs a Rigidbody or CharacterController on one side for trigger messages,
					// and it also sends OnCollision messages for solid pairs.
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
					Vector3 d = a.Center - b.Center, e = a.Extents + b.Extents;
					if (Math.Abs(d.x) <= e.x && Math.Abs(d.y) <= e.y && Math.Abs(d.z) <= e.z) touching.Add(Tuple.Create(a, b));
				}
			foreach (Tuple<Collider, Collider> pair in touching)
			{
				string phase = contacts.ContainsKey(pair) ? "Stay" : "Enter";
				contacts[pair] = true;
				Deliver(pair.Item1, pair.Item2, phase);
				Deliver(pair.Item2, pair.Item1, phase);
			}
			foreach (Tuple<Collider, Collider> pair in contacts.Keys.Where(k => !touching.Contains(k)).ToList())
			{
				contacts.Remove(pair);
				Deliver(pair.Item1, pair.Item2, "Exit");
				Deliver(pair.Item2, pair.Item1, "Exit");
			}
		}

		static void Deliver(Collider self, Collider other, string phase)
		{
			if (self.gameObject.destroyed || other.destroyed) return;
			foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
				if (!m.destroyed && m.awoken) Host.Call(m, "OnTrigger" + phase, other, true);
		}
	}
}
