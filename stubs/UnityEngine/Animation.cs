// Stand-in for the Unity engine: Animation (legacy); keeps which clip plays.
namespace UnityEngine
{
	public sealed class Animation : Behaviour
	{
		private string m_Playing;

		public WrapMode wrapMode;

		public bool playAutomatically = true;

		public bool isPlaying
		{
			get { return m_Playing != null; }
		}

		public bool Play()
		{
			m_Playing = "default";
			return true;
		}

		public bool Play(string animation)
		{
			m_Playing = animation;
			return true;
		}

		public void Stop()
		{
			m_Playing = null;
		}

		public bool IsPlaying(string name)
		{
			return m_Playing == name;
		}
	}
}
