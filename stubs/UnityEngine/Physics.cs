// Stand-in for the Unity engine: Physics ray tests against the colliders in the scene (boxes), with layer masks.
namespace UnityEngine
{
	/// <summary>
	/// Tests a ray against the bounds box of each enabled collider in the layer mask; hitInfo stays
	/// empty, unlike Unity, which fills it.
	/// </summary>
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			bool hit = false;
			Vector3 dir = direction.normalized;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (!c.enabled || ((1 << c.gameObject.layer) & layerMask) == 0)
				{
					continue;
				}
				float d;
				if (Intersect(c.bounds, origin, dir, out d) && d <= best)
				{
					best = d;
					hit = true;
				}
			}
			return hit;
		}

		private static bool Intersect(Bounds b, Vector3 o, Vector3 d, out float distance)
		{
			float tmin = 0f;
			float tmax = float.PositiveInfinity;
			Vector3 min = b.min;
			Vector3 max = b.max;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1E-08f)
				{
					if (o[i] < min[i] || o[i] > max[i])
					{
						distance = 0f;
						return false;
					}
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i];
				float t2 = (max[i] - o[i]) / d[i];
				tmin = Mathf.Max(tmin, Mathf.Min(t1, t2));
				tmax = Mathf.Min(tmax, Mathf.Max(t1, t2));
			}
			distance = tmin;
			return tmin <= tmax;
		}
	}
}
