// Stand-in for the Unity engine: Hash128 of a bundle name.
namespace UnityEngine
{
	public struct Hash128
	{
		private readonly string m_Value;

		internal Hash128(string value)
		{
			m_Value = value;
		}

		public override string ToString()
		{
			return m_Value;
		}
	}
}
