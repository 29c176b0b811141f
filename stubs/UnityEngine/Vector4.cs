// Stand-in for the Unity engine: Vector4.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct Vector4
	{
		public float x;

		public float y;

		public float z;

		public float w;

		public Vector4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static implicit operator Color(Vector4 v)
		{
			return new Color(v.x, v.y, v.z, v.w);
		}
	}
}
