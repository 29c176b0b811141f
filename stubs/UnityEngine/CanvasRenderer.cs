// Stand-in for the Unity engine: CanvasRenderer; keeps its alpha and colour.
namespace UnityEngine
{
	public sealed class CanvasRenderer : Component
	{
		private float m_Alpha = 1f;

		private Color m_Color = Color.white;

		public void SetAlpha(float alpha)
		{
			m_Alpha = alpha;
		}

		public float GetAlpha()
		{
			return m_Alpha;
		}

		public void SetColor(Color color)
		{
			m_Color = color;
		}

		public Color GetColor()
		{
			return m_Color;
		}
	}
}
