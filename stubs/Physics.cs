// Stand-in for Unity's physics: sphere colliders that overlap, trigger and collision messages, and
// OverlapSphere. Nothing is pushed or simulated.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public float radius = 0.5f;

		internal bool Reaches(Vector3 point, float distance) { return Vector3.Distance(transform.position, point) < radius + distance; }
	}

	public class SphereCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Active()
		{
			var found = new List<Collider>();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider collider)
							found.Add(collider);
			return found;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Active().FindAll(c => c.Reaches(position, radius)).ToArray();
		}

		/// <summary>
		/// For each overlapping pair of which one has a Rigidbody: OnTriggerStay while a trigger is
		/// in it and OnTriggerExit when they part, else OnCollisionEnter when they first touch.
		/// </summary>
		internal static void Step()
		{
			List<Collider> colliders = Active();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || (!a.GetComponent<Rigidbody>() && !b.GetComponent<Rigidbody>()) || !a.Reaches(b.transform.position, b.radius))
						continue;
					now.Add((a, b));
					if (a.isTrigger || b.isTrigger)
					{
						Engine.Send(a.gameObject, "OnTriggerStay", b);
						Engine.Send(b.gameObject, "OnTriggerStay", a);
					}
					else if (!touching.Contains((a, b)))
					{
						Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
						Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && colliders.Contains(a) && colliders.Contains(b))
				{
					Engine.Send(a.gameObject, "OnTriggerExit", b);
					Engine.Send(b.gameObject, "OnTriggerExit", a);
				}
			touching = now;
		}
	}
}
