// Stand-in for the Unity engine: Renderer; keeps its materials, draws nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		private Material[] m_Materials = new Material[] { new Material((Shader)null) };

		public bool enabled = true;

		public int sortingOrder;

		public string sortingLayerName = "Default";

		public Material material
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { m_Materials = new Material[] { value }; }
		}

		public Material sharedMaterial
		{
			get { return material; }
			set { material = value; }
		}

		public Material[] materials
		{
			get { return m_Materials; }
			set { m_Materials = value; }
		}

		public Material[] sharedMaterials
		{
			get { return m_Materials; }
			set { m_Materials = value; }
		}

		public bool isVisible
		{
			get { return enabled && gameObject.activeInHierarchy; }
		}

		public Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}
	}
}
