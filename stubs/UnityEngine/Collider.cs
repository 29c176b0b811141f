// Stand-in for the Unity engine: Collider; an axis-aligned box around its object, for the ray tests of Physics.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;

		public Vector3 center;

		public Vector3 size = Vector3.one;

		public Bounds bounds
		{
			get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); }
		}
	}
}
