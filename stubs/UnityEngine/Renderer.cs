// Stand-in for the Unity engine: Renderer; keeps its materials, draws nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		private Material[] m_Materials = new Material[] { new Material((Shader)null) };

		public Material material
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
		}

		public Material[] materials
		{
			get { return m_Materials; }
			set { m_Materials = value; }
		}
	}
}
