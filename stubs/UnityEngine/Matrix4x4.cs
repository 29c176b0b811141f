// Stand-in for the Unity engine: Matrix4x4 (real math: the rotation and scale it applies to a vector).
namespace UnityEngine
{
	public struct Matrix4x4
	{
		private Quaternion m_Rotation;

		private Vector3 m_Scale;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			Matrix4x4 m = new Matrix4x4();
			m.m_Rotation = q;
			m.m_Scale = s;
			return m;
		}

		public Vector3 MultiplyVector(Vector3 v)
		{
			return m_Rotation * Vector3.Scale(m_Scale, v);
		}
	}
}
