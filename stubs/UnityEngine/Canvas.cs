// Stand-in for the Unity engine: Canvas; keeps its settings, draws nothing.
namespace UnityEngine
{
	public sealed class Canvas : Behaviour
	{
		public RenderMode renderMode;

		public Camera worldCamera;
	}
}
