using System.Collections.Generic;
using UnityEngine;

namespace Libra.Unity.UI
{
	/// <summary>
	/// An icon cell: shows one IconView, plus sub views (a count, a mask, a name...) each in a child
	/// object named by its key.
	/// </summary>
	public class ComIcon : MonoBehaviour
	{
		private readonly Dictionary<string, IconView> m_SubViews = new Dictionary<string, IconView>();

		public void SetupIcon(IconView view)
		{
			ClearIcon();
			view.comIcon = this;
			view.OnView();
		}

		/// <summary>
		/// A sub view under a key already in use replaces the old one.
		/// </summary>
		public void AddSubView(string key, IconView sub)
		{
			RemoveSubView(key);
			GameObject go = new GameObject(key);
			go.AddComponent<RectTransform>();
			go.transform.SetParent(transform, false);
			m_SubViews[key] = sub;
			sub.comIcon = go.AddComponent<ComIcon>();
			sub.OnView();
		}

		public void RemoveSubView(string key)
		{
			IconView sub;
			if (m_SubViews.TryGetValue(key, out sub))
			{
				m_SubViews.Remove(key);
				DestroyImmediate(sub.comIcon.gameObject);
			}
		}

		public void ClearIcon()
		{
			foreach (string key in new List<string>(m_SubViews.Keys))
			{
				RemoveSubView(key);
			}
		}
	}
}
