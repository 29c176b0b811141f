// Stand-in for the Unity engine: a grid layout group; keeps its settings.
namespace UnityEngine.UI
{
	public class GridLayoutGroup : LayoutGroup
	{
		public Corner startCorner;

		public int constraintCount = 2;

		public enum Corner
		{
			UpperRight
		}
	}
}
