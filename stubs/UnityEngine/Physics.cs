// Stand-in for Unity 4's 2D physics: box colliders in their object's local space, point and ray
// queries, and rigidbodies that move by their velocities each fixed step (no gravity, no
// collision response).
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		// Distance along the ray to where it meets the collider: 0 from inside, infinity if never.
		internal virtual float Distance(Vector2 origin, Vector2 direction)
		{
			// Only box colliders are ever hit by point or ray queries here, since this base shape
			// is never met; Unity tests each collider type by its own shape.
			return float.PositiveInfinity;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
		public Vector2 center;

		internal override float Distance(Vector2 origin, Vector2 direction)
		{
			Vector2 start = (Vector2)transform.InverseTransformPoint(origin) - center;
			Vector2 step = (Vector2)transform.InverseTransformPoint(origin + direction) - center - start;
			float near = 0f;
			float far = float.PositiveInfinity;
			if (!Slab(start.x, step.x, size.x / 2f, ref near, ref far) || !Slab(start.y, step.y, size.y / 2f, ref near, ref far))
			{
				return float.PositiveInfinity;
			}
			return near;
		}

		static bool Slab(float start, float step, float half, ref float near, ref float far)
		{
			if (Math.Abs(step) < 1e-9f)
			{
				return Math.Abs(start) <= half;
			}
			float t1 = (-half - start) / step;
			float t2 = (half - start) / step;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}

	public class Rigidbody2D : Component
	{
		public float mass = 1f;
		public Vector2 velocity;
		public float angularVelocity;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		public static Collider2D[] OverlapPointAll(Vector2 point)
		{
			return Engine.Live<Collider2D>().Where(c => c.Distance(point, Vector2.right) == 0f).ToArray();
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			var hit = new RaycastHit2D();
			float nearest = float.PositiveInfinity;
			foreach (Collider2D collider in Engine.Live<Collider2D>())
			{
				float distance = collider.Distance(origin, direction.normalized);
				if (distance < nearest)
				{
					nearest = distance;
					hit.collider = collider;
				}
			}
			return hit;
		}

		internal static void Simulate(float step)
		{
			foreach (Rigidbody2D body in Engine.Live<Rigidbody2D>())
			{
				Transform transform = body.transform;
				transform.position = transform.position + (Vector3)(body.velocity * step);
				if (body.angularVelocity != 0f)
				{
					transform.eulerAngles = new Vector3(0f, 0f, transform.eulerAngles.z + body.angularVelocity * step);
				}
			}
		}
	}
}
