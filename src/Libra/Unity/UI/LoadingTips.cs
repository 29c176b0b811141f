using UnityEngine;

namespace Libra.Unity.UI
{
	/// <summary>
	/// Base of the tips shown while a level loads; UIRootScript turns its object on and off.
	/// </summary>
	public class LoadingTips : MonoBehaviour
	{
		public RectTransform GetRectTransform()
		{
			return GetComponent<RectTransform>();
		}
	}
}
