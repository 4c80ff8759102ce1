// Stand-in for Unity: Physics, Ray, RaycastHit, LayerMask and the colliders. A ray with a layer mask
// hits box colliders (a zone's ground); every other cast hits nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest active, enabled box collider on the mask's layers that the ray enters within
		// maxDistance (boxes axis-aligned; a box holding the origin is not hit).
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
			{
				if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0)
					continue;
				Bounds b = box.bounds;
				float near = 0f, far = float.PositiveInfinity;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (direction[i] == 0f)
					{
						if (origin[i] < b.min[i] || origin[i] > b.max[i]) near = float.PositiveInfinity;
						continue;
					}
					float t1 = (b.min[i] - origin[i]) / direction[i], t2 = (b.max[i] - origin[i]) / direction[i];
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near <= far && near > 0f && near <= best)
				{
					best = near;
					hitInfo.point = origin + direction * near;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			return false;
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return new RaycastHit[0]; }
	}

	public struct LayerMask
	{
		// The layer names the game asks for; any other name is -1, as for an undefined layer.
		static readonly Dictionary<string, int> sLayers = new Dictionary<string, int>
		{
			{ "2DUI", 13 }, { "EFFECT", 14 },
		};

		public static int NameToLayer(string layerName)
		{
			int layer;
			return layerName != null && sLayers.TryGetValue(layerName, out layer) ? layer : -1;
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		// World-space box: the centre through the transform, the size by the scale (rotation ignored).
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.TransformPoint(center),
					new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), System.Math.Abs(size.z * s.z)));
			}
		}
	}
}
