// Stand-in for the Unity engine: Canvas; keeps its settings, draws nothing.
namespace UnityEngine
{
	public sealed class Canvas : Behaviour
	{
		public RenderMode renderMode;

		public Camera worldCamera;

		public int sortingOrder;

		public bool overrideSorting;

		public float planeDistance = 100f;

		public float scaleFactor = 1f;

		public string sortingLayerName = "Default";

		public static void ForceUpdateCanvases()
		{
		}
	}
}
