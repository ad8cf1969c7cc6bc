// Stand-in for Unity's physics and camera: box colliders placed by their transforms, raycasts
// along +z, rigidbodies that fall with gravity and stop at solid boxes, and trigger enters; an
// orthographic camera with one world unit per screen pixel.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		internal bool Live { get { return enabled && !destroyed && gameObject.InScene && gameObject.activeInHierarchy; } }

		internal bool Contains(Vector3 point)
		{
			Bounds b = bounds;
			return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;
		}

		internal bool Overlaps(Collider other)
		{
			Bounds a = bounds, b = other.bounds;
			return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;
		}

		/// <summary>
		/// Hits where the ray's x,y lies in the box; the distance runs to the box's front face.
		/// </summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			if (!Live || !Contains(ray.origin)) return false;
			float distance = bounds.min.z - ray.origin.z;
			if (distance < 0 || distance > maxDistance) return false;
			hitInfo = new RaycastHit { distance = distance, collider = this };
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				Vector3 s = Vector3.Scale(scale, size);
				return new Bounds(transform.position + Vector3.Scale(scale, center), new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
	}

	/// <summary>
	/// Each step its velocity grows by gravity and moves the body; a body at rest with no gravity
	/// falls asleep until woken. A body with a collider doesn't move into another solid (not
	/// trigger) box: the part of its velocity that would take it in is dropped, x and y apart, so
	/// that it slides along a wall.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		private bool sleeping;

		public bool IsSleeping() { return sleeping; }
		public void WakeUp() { sleeping = false; }

		internal void Step(float dt)
		{
			if (sleeping) return;
			velocity += Physics.gravity * dt;
			Vector3 move = velocity * dt;
			Collider own = collider;
			if (own != null && own.Live)
			{
				Bounds from = own.bounds;
				float reach = Mathf.Abs(move.x) + Mathf.Abs(move.y);
				List<Bounds> solid = Physics.Colliders().Where(c => !c.isTrigger && c != own).Select(c => c.bounds)
					.Where(b => !Overlap(from, b, 0) && Overlap(from, b, reach)).ToList();
				// In steps of at most one unit, so that a fast body can't pass through a thin wall.
				int steps = (int)System.Math.Ceiling(System.Math.Max(Mathf.Abs(move.x), Mathf.Abs(move.y))) + 1;
				Vector3 done = Vector3.zero;
				for (int i = 0; i < steps; i++)
				{
					if (Free(from, done + new Vector3(move.x / steps, 0, 0), solid)) done.x += move.x / steps;
					else move.x = velocity.x = 0;
					if (Free(from, done + new Vector3(0, move.y / steps, 0), solid)) done.y += move.y / steps;
					else move.y = velocity.y = 0;
				}
				move = new Vector3(done.x, done.y, move.z);
			}
			transform.position += move;
			sleeping = velocity == Vector3.zero && Physics.gravity == Vector3.zero;
		}

		private static bool Overlap(Bounds a, Bounds b, float margin)
		{
			return a.min.x - margin < b.max.x && b.min.x < a.max.x + margin && a.min.y - margin < b.max.y && b.min.y < a.max.y + margin;
		}

		private static bool Free(Bounds from, Vector3 offset, List<Bounds> solid)
		{
			Bounds moved = new Bounds(from.center + offset, from.size);
			return !solid.Any(b => Overlap(moved, b, 0));
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		private static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static IEnumerable<Collider> Colliders()
		{
			return Engine.Scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.Live);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }

		public static bool Raycast(Ray ray, float maxDistance) { return Raycast(ray, out RaycastHit hit, maxDistance); }

		/// <summary>Hits the nearest (lowest z) box under the ray's x,y.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in Colliders())
				if (c.Raycast(ray, out RaycastHit hit, maxDistance) && (!found || hit.distance < hitInfo.distance))
				{
					hitInfo = hit;
					found = true;
				}
			return found;
		}

		/// <summary>Moves the bodies; a body's box that starts to overlap a trigger box tells both objects.</summary>
		internal static void Simulate(float dt)
		{
			List<Rigidbody> bodies = Engine.Scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList();
			foreach (Rigidbody body in bodies) body.Step(dt);
			List<Collider> triggers = Colliders().Where(c => c.isTrigger).ToList();
			foreach (Rigidbody body in bodies)
			{
				Collider own = body.collider;
				if (own == null || !own.Live) continue;
				foreach (Collider trigger in triggers)
				{
					if (trigger == own) continue;
					bool now = own.Overlaps(trigger);
					if (now && touching.Add((own, trigger)))
					{
						own.gameObject.SendMessage("OnTriggerEnter", trigger, SendMessageOptions.DontRequireReceiver);
						trigger.gameObject.SendMessage("OnTriggerEnter", own, SendMessageOptions.DontRequireReceiver);
					}
					else if (!now) touching.Remove((own, trigger));
				}
			}
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The first camera in the scene.</summary>
		public static Camera main { get { return Engine.Scene.SelectMany(o => o.components.OfType<Camera>()).FirstOrDefault(); } }

		public Vector3 ScreenToWorldPoint(Vector3 position) { return new Vector3(position.x, position.y, 0f); }

		/// <summary>A ray along +z that starts in front of every collider.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float front = Physics.Colliders().Select(c => c.bounds.min.z).DefaultIfEmpty(0f).Min();
			return new Ray(new Vector3(position.x, position.y, front - 1f), new Vector3(0, 0, 1));
		}
	}
}
