// Stand-in for the Unity engine: Material; keeps its colours and textures by name.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

		public int renderQueue;

		public Material(Shader shader)
		{
		}

		public void SetColor(string name, Color value)
		{
			m_Values[name] = value;
		}

		public Color GetColor(string name)
		{
			object v;
			return m_Values.TryGetValue(name, out v) ? (Color)v : Color.white;
		}

		public void SetTexture(string name, Texture value)
		{
			m_Values[name] = value;
		}
	}
}
