// Stand-in for the Unity engine: Material; keeps its shader, colours, floats and texture.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

		public Shader shader;

		public int renderQueue;

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			shader = source.shader;
			m_Values = new Dictionary<string, object>(source.m_Values);
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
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

		public void SetFloat(string name, float value)
		{
			m_Values[name] = value;
		}

		public float GetFloat(string name)
		{
			object v;
			return m_Values.TryGetValue(name, out v) ? (float)v : 0f;
		}

		public void SetTexture(string name, Texture value)
		{
			m_Values[name] = value;
		}

		public Texture GetTexture(string name)
		{
			object v;
			return m_Values.TryGetValue(name, out v) ? (Texture)v : null;
		}

		public bool HasProperty(string name)
		{
			return m_Values.ContainsKey(name);
		}
	}
}
