// Stand-in for the Unity engine: a grid layout group; keeps its settings.
namespace UnityEngine.UI
{
	public class GridLayoutGroup : LayoutGroup
	{
		public Vector2 cellSize = new Vector2(100f, 100f);

		public Vector2 spacing;

		public Corner startCorner;

		public Axis startAxis;

		public Constraint constraint;

		public int constraintCount = 2;

		public enum Corner
		{
			UpperLeft,
			UpperRight,
			LowerLeft,
			LowerRight
		}

		public enum Axis
		{
			Horizontal,
			Vertical
		}

		public enum Constraint
		{
			Flexible,
			FixedColumnCount,
			FixedRowCount
		}
	}
}
