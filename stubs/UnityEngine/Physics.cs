// Stand-in for the Unity engine's physics: colliders seen as world-space boxes, overlap messages, ray and
// shape queries, and rigidbodies that keep their flags and take forces without simulating motion.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal virtual void LocalBox(out Vector3 center, out Vector3 size) { center = Vector3.zero; size = Vector3.one; }

		internal void WorldBox(out Vector3 min, out Vector3 max)
		{
			Vector3 c, s;
			LocalBox(out c, out s);
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = transform.TransformPoint(c + Vector3.Scale(s / 2, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1)));
				min = Vector3.Min(min, corner);
				max = Vector3.Max(max, corner);
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = size; }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		/// <summary>
		/// Treated as its bounding box, so the box's corners count as touching; Unity tests the
		/// sphere itself.
		/// </summary>
		internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = Vector3.one * radius * 2; }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2;
		/// <summary>
		/// The capsule also becomes a box; Unity tests its rounded shape.
		/// </summary>
		internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2); }
	}

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionY = 4, FreezeRotation = 112 }

	public enum RigidbodyInterpolation { None, Interpolate }

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public RigidbodyInterpolation interpolation;
		public Vector3 velocity, angularVelocity;

		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddTorque(float x, float y, float z) { angularVelocity = angularVelocity + new Vector3(x, y, z); }
		/// <summary>
		/// Adds the force straight to velocity, with no mass or time step; Unity's default force
		/// mode divides by mass and scales by the fixed time step.
		/// </summary>
		public void AddForce(Vector3 force) { velocity = velocity + force; }

		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier)
		{
			Vector3 away = transform.position - position;
			if (away.magnitude <= radius) velocity = velocity + (away.normalized + Vector3.up * upwardsModifier).normalized * force * (1 - away.magnitude / radius);
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public class Collision
	{
		public Collider collider;
	}

	public static class Physics
	{
		internal static HashSet<int> ignored = new HashSet<int>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			int key = Math.Min(layer1, layer2) * 32 + Math.Max(layer1, layer2);
			if (ignore) ignored.Add(key); else ignored.Remove(key);
		}

		struct Box { public Collider collider; public Vector3 min, max; }

		static List<Box> Boxes()
		{
			List<Box> boxes = new List<Box>();
			foreach (GameObject g in Engine.Live())
				foreach (Collider c in g.components.OfType<Collider>())
					if (c.enabled) { Box b = new Box { collider = c }; c.WorldBox(out b.min, out b.max); boxes.Add(b); }
			return boxes;
		}

		static bool Overlap(Vector3 amin, Vector3 amax, Vector3 bmin, Vector3 bmax)
		{
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		// A pair that starts to overlap sends OnTriggerEnter (either is a trigger) or OnCollisionEnter to both objects.
		internal static void Step(HashSet<string> touching)
		{
			// Unlike Unity, these messages go out even when neither object has a rigidbody, and no
			// stay or exit messages follow.
			List<Box> boxes = Boxes();
			HashSet<string> now = new HashSet<string>();
			List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					Collider a = boxes[i].collider, b = boxes[j].collider;
					if (a.gameObject == b.gameObject || !Overlap(boxes[i].min, boxes[i].max, boxes[j].min, boxes[j].max)) continue;
					int la = a.gameObject.layer, lb = b.gameObject.layer;
					if (ignored.Contains(Math.Min(la, lb) * 32 + Math.Max(la, lb))) continue;
					string key = a.GetHashCode() + ":" + b.GetHashCode();
					now.Add(key);
					if (!touching.Contains(key)) entered.Add(new KeyValuePair<Collider, Collider>(a, b));
				}
			}
			touching.Clear();
			touching.UnionWith(now);
			foreach (KeyValuePair<Collider, Collider> pair in entered)
			{
				Collider a = pair.Key, b = pair.Value;
				if (!a || !b) continue;
				if (a.isTrigger || b.isTrigger)
				{
					a.gameObject.Send("OnTriggerEnter", b, false);
					if (a && b) b.gameObject.Send("OnTriggerEnter", a, false);
				}
				else
				{
					a.gameObject.Send("OnCollisionEnter", new Collision { collider = b }, false);
					if (a && b) b.gameObject.Send("OnCollisionEnter", new Collision { collider = a }, false);
				}
			}
		}

		// Nearest hit along the ray; a ray that starts inside a collider does not hit it.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (Box b in Boxes())
			{
				float d;
				if (Inside(ray.origin, b.min, b.max) || !Enter(ray, b.min, b.max, out d) || d > best) continue;
				best = d;
				hitInfo = new RaycastHit { collider = b.collider, distance = d, point = ray.GetPoint(d) };
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
		}

		static bool Inside(Vector3 p, Vector3 min, Vector3 max)
		{
			return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
		}

		static bool Enter(Ray ray, Vector3 min, Vector3 max, out float distance)
		{
			float near = 0, far = float.MaxValue;
			distance = 0;
			for (int axis = 0; axis < 3; axis++)
			{
				float o = ray.origin[axis], d = ray.direction[axis];
				if (Math.Abs(d) < 1e-7f)
				{
					if (o < min[axis] || o > max[axis]) return false;
					continue;
				}
				float t1 = (min[axis] - o) / d, t2 = (max[axis] - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			distance = near;
			return true;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Boxes().Where(b => (Vector3.Max(b.min, Vector3.Min(position, b.max)) - position).magnitude <= radius).Select(b => b.collider).ToArray();
		}

		// The capsule from point1 to point2, swept along direction, taken as one box.
		public static RaycastHit[] CapsuleCastAll(Vector3 point1, Vector3 point2, float radius, Vector3 direction, float maxDistance)
		{
			Vector3 r = Vector3.one * radius, sweep = direction.normalized * maxDistance;
			Vector3 min = Vector3.Min(point1, point2) - r, max = Vector3.Max(point1, point2) + r;
			min = Vector3.Min(min, min + sweep);
			max = Vector3.Max(max, max + sweep);
			// Point is the box centre and distance runs from point1 to that centre; Unity reports
			// the contact point and the distance along the sweep.
			return Boxes().Where(b => Overlap(min, max, b.min, b.max))
				.Select(b => new RaycastHit { collider = b.collider, point = (b.min + b.max) / 2, distance = Vector3.Distance(point1, (b.min + b.max) / 2) }).ToArray();
		}
	}
}
