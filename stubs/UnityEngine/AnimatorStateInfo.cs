// Stand-in for the Unity engine: AnimatorStateInfo of an Animator.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string m_Name;

		public float normalizedTime;

		public float length;

		public bool IsName(string name)
		{
			return m_Name == name || (m_Name != null && name.EndsWith("." + m_Name));
		}
	}
}
