// Stand-in for the Unity engine: CanvasGroup; its alpha and interactable state.
namespace UnityEngine
{
	public sealed class CanvasGroup : Behaviour
	{
		public float alpha = 1f;

		public bool interactable = true;

		public bool ignoreParentGroups;
	}
}
