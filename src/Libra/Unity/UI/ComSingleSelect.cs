using System;
using System.Collections.Generic;

namespace Libra.Unity.UI
{
	/// <summary>
	/// One icon at a time is selected: a tapped icon becomes the selection when onSelect accepts it.
	/// </summary>
	public class ComSingleSelect : ComSelect
	{
		public Func<IconView, bool> onSelect;

		private IconView m_Selected;

		protected override void OnInit()
		{
			m_Selected = null;
		}

		protected override void OnTapIcon(IconView iconView)
		{
			if (onSelect == null || !onSelect(iconView))
			{
				return;
			}
			if (m_Selected != null && m_Selected.comIcon != null)
			{
				m_Selected.comIcon.RemoveSubView(k_SelectKey);
			}
			m_Selected = iconView;
			iconView.comIcon.AddSubView(k_SelectKey, new SelectMark(0));
		}

		protected override void OnIconRefresh(Dictionary<IconView, ComIcon> dic)
		{
			ComIcon icon;
			if (m_Selected != null && dic.TryGetValue(m_Selected, out icon))
			{
				icon.AddSubView(k_SelectKey, new SelectMark(0));
			}
		}
	}
}
