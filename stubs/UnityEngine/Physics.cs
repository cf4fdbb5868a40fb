// Stand-in for the Unity engine: box-shaped colliders, the character controller, raycasts and the
// trigger messages. No rigid bodies, no forces.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 min, max;
		public Bounds(Vector3 center, Vector3 size) { min = center - size / 2f; max = center + size / 2f; }
		/// <summary>
		/// Boxes that only touch do not intersect here, so max.x 1 against min.x 1 gives false;
		/// Unity's Bounds.Intersects counts a shared face.
		/// </summary>
		public bool Intersects(Bounds o)
		{
			return min.x < o.max.x && max.x > o.min.x && min.y < o.max.y && max.y > o.min.y && min.z < o.max.z && max.z > o.min.z;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		internal virtual Vector3 boxSize { get { return Vector3.one; } }

		/// <summary>
		/// Rotation is ignored here, so the box stays axis-aligned at its scaled size; Unity's
		/// bounds enclose the rotated collider.
		/// </summary>
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.localScale;
				Vector3 c = transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
				Vector3 b = boxSize;
				return new Bounds(c, new Vector3(Math.Abs(b.x * s.x), Math.Abs(b.y * s.y), Math.Abs(b.z * s.z)));
			}
		}
		internal bool live { get { return alive && enabled && gameObject.activeInScene; } }

		public Vector3 ClosestPointOnBounds(Vector3 p)
		{
			Bounds b = bounds;
			return new Vector3(Mathf.Clamp(p.x, b.min.x, b.max.x), Mathf.Clamp(p.y, b.min.y, b.max.y), Mathf.Clamp(p.z, b.min.z, b.max.z));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 boxSize { get { return size; } }
	}

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		public bool isGrounded { get; private set; }
		/// <summary>
		/// The controller is a box here, where Unity uses a capsule; radius 0.5 and height 2 give a
		/// 1 by 2 by 1 box.
		/// </summary>
		internal override Vector3 boxSize { get { float d = radius * 2f; return new Vector3(d, Math.Max(height, d), d); } }

		/// <summary>Moves axis by axis; solid colliders (not triggers, not controllers) stop it.</summary>
		public CollisionFlags Move(Vector3 motion)
		{
			CollisionFlags flags = CollisionFlags.None;
			var solids = World.colliders().Where(c => !c.isTrigger && !(c is CharacterController) && c.transform.root != transform.root).ToList();
			for (int axis = 0; axis < 3; axis++)
			{
				float d = motion[axis];
				if (d == 0f) continue;
				Bounds before = bounds;
				transform.position += Vector3.along(axis, d);
				Bounds after = bounds;
				foreach (Collider s in solids)
				{
					Bounds o = s.bounds;
					if (!after.Intersects(o) || before.Intersects(o)) continue;
					float back = d > 0 ? after.max[axis] - o.min[axis] : after.min[axis] - o.max[axis];
					transform.position -= Vector3.along(axis, back);
					after = bounds;
					flags |= axis == 1 ? (d < 0 ? CollisionFlags.Below : CollisionFlags.Above) : CollisionFlags.Sides;
					World.controllerHit(this, s, motion);
				}
			}
			isGrounded = (flags & CollisionFlags.Below) != 0;
			return flags;
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public class ControllerColliderHit
	{
		public CharacterController controller;
		public Collider collider;
		public Vector3 moveDirection;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float d) { return origin + direction * d; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }
		/// <summary>The nearest box that the ray enters, triggers included.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in World.colliders())
			{
				Bounds b = c.bounds;
				// With tmin starting at 0, a ray that starts inside a box hits it at distance 0;
				// Unity's Raycast does not report colliders that contain the origin.
				float tmin = 0f, tmax = float.PositiveInfinity;
				bool miss = false;
				for (int a = 0; a < 3 && !miss; a++)
				{
					float o = ray.origin[a], d = ray.direction[a], lo = b.min[a], hi = b.max[a];
					if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) miss = true; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
					tmin = Math.Max(tmin, t1);
					tmax = Math.Min(tmax, t2);
					if (tmin > tmax) miss = true;
				}
				if (miss || tmin > best) continue;
				best = tmin;
				found = true;
				hit = new RaycastHit { collider = c, distance = tmin, point = ray.GetPoint(tmin) };
			}
			return found;
		}
	}
}
