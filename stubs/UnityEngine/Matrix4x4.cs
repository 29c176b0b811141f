// Stand-in for the Unity engine: Matrix4x4 (real math: translation, rotation and scale).
namespace UnityEngine
{
	public struct Matrix4x4
	{
		private Vector3 m_Position;

		private Quaternion m_Rotation;

		private Vector3 m_Scale;

		public static Matrix4x4 identity
		{
			get { return TRS(Vector3.zero, Quaternion.identity, Vector3.one); }
		}

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			Matrix4x4 m = new Matrix4x4();
			m.m_Position = pos;
			m.m_Rotation = q;
			m.m_Scale = s;
			return m;
		}

		public Vector3 MultiplyVector(Vector3 v)
		{
			return m_Rotation * Vector3.Scale(m_Scale, v);
		}

		public Vector3 MultiplyPoint(Vector3 p)
		{
			return MultiplyVector(p) + m_Position;
		}

		public Vector3 MultiplyPoint3x4(Vector3 p)
		{
			return MultiplyPoint(p);
		}
	}
}
