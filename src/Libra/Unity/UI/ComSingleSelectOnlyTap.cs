using System;

namespace Libra.Unity.UI
{
	/// <summary>
	/// A tap only reports the icon; nothing stays selected.
	/// </summary>
	public class ComSingleSelectOnlyTap : ComSelect
	{
		public Action<IconView> onSelect;

		protected override void OnTapIcon(IconView iconView)
		{
			if (onSelect != null)
			{
				onSelect(iconView);
			}
		}
	}
}
