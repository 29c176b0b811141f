using System.Collections.Generic;
using UnityEngine;

namespace Libra.Unity.UI
{
	/// <summary>
	/// An icon cell: shows one IconView, plus sub views (a count, a mask, a name...) each in a child
	/// object named by its key; clearing it takes away what the view and the sub views added.
	/// </summary>
	public class ComIcon : MonoBehaviour
	{
		private readonly Dictionary<string, IconView> m_SubViews = new Dictionary<string, IconView>();
		private readonly List<GameObject> m_ViewObjects = new List<GameObject>();

		public void SetupIcon(IconView view)
		{
			ClearIcon();
			int before = transform.childCount;
			view.comIcon = this;
			view.OnView();
			for (int i = before; i < transform.childCount; i++)
			{
				m_ViewObjects.Add(transform.GetChild(i).gameObject);
			}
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
			foreach (GameObject go in m_ViewObjects)
			{
				if (go != null)
				{
					DestroyImmediate(go);
				}
			}
			m_ViewObjects.Clear();
		}
	}
}
