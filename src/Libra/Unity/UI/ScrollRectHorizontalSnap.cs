using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Libra.Unity.UI
{
	/// <summary>
	/// A horizontal scroll view that rests on whole pages, one per child of its content.
	/// </summary>
	public class ScrollRectHorizontalSnap : ScrollRect
	{
		public UnityAction<int> onSwipeIndex = (i) => { };

		public int Index { get; private set; }

		public int PageCount
		{
			get { return content == null ? 0 : content.childCount; }
		}

		public void GotoIndex(int index)
		{
			Index = index;
			horizontalNormalizedPosition = PageCount > 1 ? (float)index / (PageCount - 1) : 0f;
		}

		/// <summary>
		/// Moves to a page as a swipe does, telling onSwipeIndex.
		/// </summary>
		public void SwipeTo(int index)
		{
			GotoIndex(index);
			onSwipeIndex(index);
		}
	}
}
