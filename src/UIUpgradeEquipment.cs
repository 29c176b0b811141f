/*
 * Sets up the shared bag view for upgrading one piece. Launch fills the bag with held upgrade
 * materials under a multi-select. Each finished include refreshes the exp preview, and confirm
 * passes the piece and the included materials to onUpgradeEquipment. ShowDetail reads m_Equipment,
 * so it works only after Launch.
 */
using System;
using System.Collections.Generic;
using Libra.Unity.UI;
using UnityEngine.Events;

/// <summary>
/// Upgrading a piece: pick upgrade materials (with counts) to use up, then confirm.
/// </summary>
public class UIUpgradeEquipment : UIBaseBagController
{
	/// <summary>
	/// The bag's equipment order, with the worn pieces last.
	/// </summary>
	public class BagEquipmentSort : EquipmentSort
	{
		protected override int Compare(BaseTxtItemData a, BaseTxtItemData b)
		{
			bool wornA = ((EquipmentData)a).owner != null;
			bool wornB = ((EquipmentData)b).owner != null;
			// false.CompareTo(true) is negative, so unworn pieces come first and ties fall back to
			// the base order.
			return wornA != wornB ? wornA.CompareTo(wornB) : base.Compare(a, b);
		}
	}

	public Action<EquipmentData, List<BaseTxtItemData>> onUpgradeEquipment;

	private EquipmentData m_Equipment;

	/// <summary>
	/// Each set adds another listener, so setting it twice runs both handlers.
	/// </summary>
	public UnityAction onTapCancel
	{
		set { baseBag.btnCancelUpgrade.onClick.AddListener(value); }
	}

	void Awake()
	{
		baseBag.btnConfirmUpgrade.onClick.AddListener(() =>
		{
			List<BaseTxtItemData> materialList = baseBag.GetIncludedItemList();
			// Confirming with nothing included, or with no handler set, does nothing.
			if (materialList.Count > 0 && onUpgradeEquipment != null)
			{
				onUpgradeEquipment(m_Equipment, materialList);
			}
		});
	}

	public void Launch(EquipmentData equipment)
	{
		m_Equipment = equipment;
		UIBaseBag bag = baseBag;
		bag.Clear();
		bag.btnCancelUpgrade.gameObject.SetActive(true);
		bag.btnConfirmUpgrade.gameObject.SetActive(true);
		bag.comItemSort.gameObject.SetActive(true);
		bag.currentSort = new TxtItemSort();
		// Each Launch rebuilds the sort, the select and the item list, so the method can run again
		// for another piece.
		bag.currentSelect = ComSelect.Build<ComMultiTxtItemSelect>(gameObject, true);
		bag.currentItemDataList = BaseTxtItemData.Transfer(GameData.GetInstance().GetNormalItemDataList().FindAll(item => item.itemType == ConstantItemType.Equipment_Upgrade_Material));
		bag.comItemSort.Init(bag.currentSort, bag.RefreshIcons);
		bag.Init();
		// This keeps the exp line in step with every change to the selection.
		bag.onIncludeFinish = ShowDetail;
		bag.SetItemIconLongTouch(false);
		ShowDetail();
		bag.RefreshIcons();
	}

	public void PlayUpgradeSuccess()
	{
		AudioManager.GetInstance().PlaySound("Audio/UISFX/ME23");
		baseBag.txtTitle.text = LocalizationManager.GetInstance().GetString("${UI_EQU_UPGRADE_SUCCESS}");
	}

	private void ShowDetail()
	{
		// A Lv.3 piece with materials worth 120 exp reads its name with "Lv.3", then "+120 Exp".
		baseBag.txtDetail.text = m_Equipment.name + " Lv." + m_Equipment.lv + "\n+" + EquipmentData.CalUpgradeExp(baseBag.GetIncludedItemList()) + " Exp";
	}
}
