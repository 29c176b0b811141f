// Stand-in for the Unity engine: ResourceRequest, an asset loaded by Resources.LoadAsync.
namespace UnityEngine
{
	public class ResourceRequest : AsyncOperation
	{
		internal Object m_Asset;

		public Object asset
		{
			get { return m_Asset; }
		}
	}
}
