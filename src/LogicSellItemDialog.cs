/*
 * Dialog for selling one item: OnShow opens the dialog prefab, fills it from the item given to the
 * constructor and connects both buttons to handlers; OnCancel closes it.
 */
using UnityEngine;
using Libra.Unity;
using Libra.Unity.Asset;
using Libra.Unity.UI;
using Libra;

public class LogicSellItemDialog : DialogView
{
	UISellItemDialog m_UIDialog;
	BaseTxtItemData m_ItemData;

	public LogicSellItemDialog(BaseTxtItemData itemData)
	{
		m_ItemData = itemData;
	}

	protected override void OnShow()
	{
		m_UIDialog = UIRootPlayerScript.PlayOpenUI("UI/Bag/UISellItemDialog").GetComponent<UISellItemDialog>();
		m_UIDialog.Refresh(m_ItemData);
		m_UIDialog.onTapPositive = HandlePositiveBtn;
		m_UIDialog.onTapNegative = HandleNegativeBtn;
	}

	protected override void OnCancel()
	{
		// Null when the dialog is cancelled before OnShow ran.
		if (m_UIDialog != null)
			UIRootPlayerScript.PlayCloseUI(m_UIDialog.gameObject);
	}
}
