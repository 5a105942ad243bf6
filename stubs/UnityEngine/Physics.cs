// Stand-in of the Unity engine, not the engine: box colliders, rigid bodies that move by their velocity
// and call OnTriggerEnter where they enter a collider, the camera and Physics.Raycast.
using System;
using System.Linq;
using Num = System.Numerics;

namespace UnityEngine
{
	/// <summary>An axis-aligned box of this size about the object's position.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>How far along the ray the box is entered, within max; -1 where it is not, or where from
		/// lies inside it.</summary>
		internal float Enter(Vector3 from, Vector3 direction, float max)
		{
			var p = transform.position;
			float[] o = { from.x, from.y, from.z }, d = { direction.x, direction.y, direction.z };
			float[] lo = { p.x - size.x / 2, p.y - size.y / 2, p.z - size.z / 2 }, hi = { p.x + size.x / 2, p.y + size.y / 2, p.z + size.z / 2 };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
						return -1;
					continue;
				}
				float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near >= 0 && near <= far && near <= max ? near : -1;
		}
	}

	public class CharacterController : Collider
	{
	}

	public class Rigidbody : Component
	{
		internal Vector3 velocity;

		public void AddForce(Vector3 force) => velocity = velocity + force * 0.02f;

		internal void Move()
		{
			var from = transform.position;
			var step = velocity * Time.deltaTime;
			var length = step.N.Length();
			if (length == 0)
				return;
			transform.position = from + step;
			var own = GetComponent<Collider>();
			if (own == null)
				return;
			var direction = Vector3.From(Num.Vector3.Normalize(step.N));
			foreach (var other in Engine.Active<Collider>().Where(c => !ReferenceEquals(c.gameObject, gameObject)))
				if (other.Enter(from, direction, length) >= 0)
				{
					foreach (var b in gameObject.components.OfType<MonoBehaviour>())
						Engine.Call(b, "OnTriggerEnter", other);
					foreach (var b in other.gameObject.components.OfType<MonoBehaviour>())
						Engine.Call(b, "OnTriggerEnter", own);
				}
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The camera of the active object tagged MainCamera.</summary>
		public static Camera main => Engine.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();

		/// <summary>Only the centre of the view, (0.5, 0.5): from the camera along its forward.</summary>
		public Ray ViewportPointToRay(Vector3 position) => new Ray { origin = transform.position, direction = transform.TransformDirection(Vector3.forward) };
	}

	public static class Physics
	{
		/// <summary>The nearest active collider that the ray enters.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			var best = float.PositiveInfinity;
			foreach (var c in Engine.Active<Collider>())
			{
				var t = c.Enter(ray.origin, ray.direction, best);
				if (t >= 0 && t < best)
				{
					best = t;
					hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * t };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
