using UnityEngine;

namespace Libra.Unity.UI
{
	/// <summary>
	/// Turns the snapping scroll view to its next page (the first after the last) every interval seconds.
	/// </summary>
	public class ScrollRectHorizontalSnapAutoPlay : MonoBehaviour
	{
		public float interval = 5f;

		public float m_StartTime;

		private ScrollRectHorizontalSnap m_Snap;

		void Start()
		{
			m_Snap = GetComponent<ScrollRectHorizontalSnap>();
			m_StartTime = Time.time;
		}

		void Update()
		{
			if (m_Snap.PageCount > 1 && Time.time - m_StartTime >= interval)
			{
				m_StartTime = Time.time;
				m_Snap.SwipeTo((m_Snap.Index + 1) % m_Snap.PageCount);
			}
		}
	}
}
