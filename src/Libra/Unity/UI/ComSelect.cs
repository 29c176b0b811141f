using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Libra.Unity.UI
{
	/// <summary>
	/// What a tap on an icon of a ComIconLayoutGroup does; OnIconRefresh redraws the selection
	/// on the icons after a build or a flush.
	/// </summary>
	public class ComSelect : MonoBehaviour
	{
		protected const string k_SelectKey = "Select";

		/// <summary>
		/// Adds a T to go and initialises it; with replace, the Ts already there are removed first.
		/// </summary>
		public static T Build<T>(GameObject go, bool replace = false) where T : ComSelect
		{
			if (replace)
			{
				foreach (T old in go.GetComponents<T>())
				{
					DestroyImmediate(old);
				}
			}
			T select = go.AddComponent<T>();
			select.Init();
			return select;
		}

		public void Init()
		{
			OnInit();
		}

		protected virtual void OnInit()
		{
		}

		protected virtual void OnIconRefresh(Dictionary<IconView, ComIcon> dic)
		{
		}

		protected virtual void OnTapIcon(IconView iconView)
		{
		}

		internal void IconRefresh(Dictionary<IconView, ComIcon> dic)
		{
			OnIconRefresh(dic);
		}

		internal void TapIcon(IconView iconView)
		{
			OnTapIcon(iconView);
		}

		/// <summary>
		/// The selection mark, with the selected count when there is one.
		/// </summary>
		protected class SelectMark : IconView
		{
			private readonly int m_Count;

			public SelectMark(int count)
			{
				m_Count = count;
			}

			public override void OnView()
			{
				if (m_Count > 0)
				{
					comIcon.gameObject.AddComponent<Text>().text = m_Count.ToString();
				}
			}
		}
	}
}
