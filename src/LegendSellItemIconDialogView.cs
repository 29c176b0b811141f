using System.Collections.Generic;
using Libra.Unity.UI;

/// <summary>
/// The icon dialog that confirms a sale: the items sold and, from the dialog's parameter, their price.
/// </summary>
public class LegendSellItemIconDialogView : LegendIconDialogView
{
	public LegendSellItemIconDialogView(List<IconView> iconList, NewCharacterGetHandler handler, bool isConfirm)
		: base(iconList, handler, isConfirm)
	{
	}

	protected override string GetPrefabPath()
	{
		return "UI/Dialog/UISellItemIconDialog";
	}

	protected override void OnShow()
	{
		base.OnShow();
		GetText("Price").text = GetParam().ToString();
	}
}
