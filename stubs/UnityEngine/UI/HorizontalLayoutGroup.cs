// Stand-in for the Unity engine: a row layout group.
namespace UnityEngine.UI
{
	public class HorizontalLayoutGroup : LayoutGroup
	{
	}
}
