// Stand-in for the Unity engine: colliders, bodies and rays. Colliders are spheres; a ray meets the
// nearest active one on its layers, and not one that holds its origin, as in Unity.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public struct RaycastHit
	{
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 unit = direction.normalized;
			foreach (GameObject o in Engine.objects) {
				SphereCollider sphere = o.GetComponent<SphereCollider>();
				if (sphere == null || !o.activeSelf || (layerMask & (1 << o.layer)) == 0)
					continue;
				Vector3 toCentre = o.transform.position - origin;
				float along = Vector3.Dot(toCentre, unit);
				float across = Vector3.Dot(toCentre, toCentre) - along * along;
				float distance = along - (float)Math.Sqrt(sphere.radius * sphere.radius - across);
				if (across <= sphere.radius * sphere.radius && distance >= 0 && distance <= maxDistance && distance < hitInfo.distance)
					hitInfo.distance = distance;
			}
			return hitInfo.distance != float.MaxValue;
		}
	}
}
