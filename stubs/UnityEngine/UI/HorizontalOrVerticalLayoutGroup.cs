// Stand-in for the Unity engine: a row or column layout group.
namespace UnityEngine.UI
{
	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		public float spacing;

		public bool childForceExpandWidth = true;

		public bool childForceExpandHeight = true;
	}
}
