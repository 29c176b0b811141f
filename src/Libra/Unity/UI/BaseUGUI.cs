using System;
using UnityEngine;

namespace Libra.Unity.UI
{
	/// <summary>
	/// Base of the UI views: tap handlers on any of their objects, button or not.
	/// </summary>
	public class BaseUGUI : MonoBehaviour
	{
		public RectTransform rectTransform
		{
			get { return transform as RectTransform; }
		}

		protected void AddBtnDelegateEvent(GameObject go, Action<GameObject> handler)
		{
			ComTapObject.SetupTouch(go, true).onTap += handler;
		}

		protected void RemoveAllBtnDelegateEvent(GameObject go)
		{
			ComTapObject.SetupTouch(go, true).onTap = null;
		}
	}
}
