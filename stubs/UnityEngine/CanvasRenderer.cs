// Stand-in for the Unity engine: CanvasRenderer (nothing is drawn).
namespace UnityEngine
{
	public sealed class CanvasRenderer : Component
	{
		public void SetAlpha(float alpha)
		{
		}
	}
}
