/*
 * Runs the equipment-selling mode of a shared bag view. Launch resets the bag, shows the equipment
 * controls, installs an equipment filter, sort and multi-select, loads every equipment item, and
 * hooks the include callbacks and category toggles. Each change of the included set recomputes the
 * total price on the cost label; the confirm button opens a confirmation dialog whose button 1
 * hands the included list to onSellEquipment.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Libra;
using Libra.Unity.UI;


public class UISellEquipment : UIBaseBagController
{
	private EquipmentData m_LastSelectedItem;

	public void Launch()
	{
		baseBag.Clear();
		baseBag.btnCancelSell.gameObject.SetActive(true);
		baseBag.btnConfirmToSell.gameObject.SetActive(true);
		baseBag.tglAllEquipment.gameObject.SetActive(true);
		baseBag.tglHelmet.gameObject.SetActive(true);
		baseBag.tglWeapon.gameObject.SetActive(true);
		baseBag.tglArmor.gameObject.SetActive(true);
		baseBag.tglAccessory.gameObject.SetActive(true);
		baseBag.comEquipmentSort.gameObject.SetActive(true);
		baseBag.comEquipmentEmptyDetails.SetActive(true);
		baseBag.comCostLabel.gameObject.SetActive(true);
		baseBag.currentFilter = new EquipmentFilter();
		baseBag.currentSort = new UIUpgradeEquipment.BagEquipmentSort();

		// A custom select view is attached so that every item selection also records
		// m_LastSelectedItem on this controller.
		var select = ComSelect.Build<ComMultiTxtItemSelect>(gameObject, true);
		select.selectView = new SellSelectItemView(this);
		select.enableReturnToZero = true;
		baseBag.currentSelect = select;
		
		baseBag.currentItemDataList = BaseTxtItemData.Transfer(GameData.GetInstance().GetEquipmentDataList());
		baseBag.comEquipmentSort.Init((EquipmentSort)baseBag.currentSort, baseBag.RefreshIcons);
		baseBag.comCostLabel.SetLabel(0);
		baseBag.Init();
		

		// Callbacks are attached after baseBag.Init, and the toggle listeners before isOn is set,
		// so switching on the All toggle at the end runs HandleTglAll and builds the first
		// unfiltered list; a Toggle raises onValueChanged only when its value actually changes.
		baseBag.onCanIncludeItem = IsCanIncludeItem;
		baseBag.onIncludeFinish = IncludeOK;

		baseBag.tglAllEquipment.onValueChanged.AddListener(HandleTglAll);
		baseBag.tglHelmet.onValueChanged.AddListener(HandleTglHelmet);
		baseBag.tglWeapon.onValueChanged.AddListener(HandleTglWeapon);
		baseBag.tglArmor.onValueChanged.AddListener(HandleTglArmor);
		baseBag.tglAccessory.onValueChanged.AddListener(HandleTglAccessory);
        baseBag.tglAllEquipment.isOn = true;
		baseBag.SetItemIconLongTouch(false);
	}
	void HandleTglAll(bool isOn)
	{
		// Off events are ignored, so only the toggle being switched on rebuilds the icons.
		if(isOn) 
		{
			BuildIcons(EquipmentFilter.FilterType.All);
		}
	}
	void HandleTglHelmet(bool isOn)
	{
		if(isOn) 
		{
			BuildIcons(EquipmentFilter.FilterType.Helmet);
		}
	}
	void HandleTglWeapon(bool isOn)
	{
		if(isOn) 
		{
			BuildIcons(EquipmentFilter.FilterType.Weapon);
		}
	}
	void HandleTglArmor(bool isOn)
	{
		if(isOn) 
		{
			BuildIcons(EquipmentFilter.FilterType.Armor);
		}
	}
	void HandleTglAccessory(bool isOn)
	{
		if(isOn) 
		{
			BuildIcons(EquipmentFilter.FilterType.Accessory);
		}
	}
	// 创建道具图标后，可以选中条件 
	bool IsCanIncludeItem(BaseTxtItemData itemData)
	{
		var data = (EquipmentData)itemData;
		// Equipment that has an owner is never includable, so it cannot be put up for sale.
		return data.owner == null;
	}
	
	void IncludeOK()
	{
		int sellCost = 0;
		var list = baseBag.GetIncludedItemList();
		foreach (var data in list)
		{
			// Example: included items priced 100 and 250 put 350 on the label; an empty selection
			// puts 0.
			sellCost += BaseTxtItemData.CalPrice(data);
		}
		baseBag.comCostLabel.SetLabel(sellCost);
	}
	
	void BuildIcons(EquipmentFilter.FilterType filter)
	{
		((EquipmentFilter)baseBag.currentFilter).SetFilter(filter);
		baseBag.RefreshIcons();
	}
	public delegate void ItemDelegate(List<BaseTxtItemData> datalist);
	/// <summary>
	/// Starts as an empty lambda, so invoking it with no subscriber does nothing.
	/// </summary>
	public ItemDelegate onSellEquipment = (a) => {};

	void Awake()
	{
		baseBag.btnConfirmToSell.onClick.AddListener(() =>
		{
			var dataList = baseBag.GetIncludedItemList();
			var list = new List<IconView>();
			foreach (var data in dataList)
			{
				var item = (LegendItemIcon)LegendItemIcon.Create(data, false);
				item.enableLongTouchForDetail = false;
				list.Add(item);
			}
			
			LegendRoot.GetInstance().PopSellItemConfirmIconQueryDialog(LocalizationManager.GetInstance().GetString("${UI_EQU_17}"), string.Empty, list, BaseTxtItemData.CalPrice(dataList), null, ClickSellEquipments, string.Empty);
		});
	}

	void ClickSellEquipments(AlertDialog alertDialog, byte whichButton, int dialogId)
	{
		// The dialog is closed first for either button; only button 1 passes the currently
		// included items on.
		alertDialog.Cancel();
		if (whichButton == 1)
		{
			var dataList = baseBag.GetIncludedItemList();
			onSellEquipment(dataList);
		}
	}
	public UnityAction onTapCancel
	{
		set { baseBag.btnCancelSell.onClick.AddListener(value); } 
	}
	
	private class SellSelectItemView : ComMultiTxtItemSelect.DefaultSelectItemView
	{
		private UISellEquipment m_UISellEquipment;

		public SellSelectItemView(UISellEquipment sellEquipment)
		{
			m_UISellEquipment = sellEquipment;
		}

		public override void OnItemSelect(BaseTxtItemData itemData, ComIcon comIcon, int count)
		{
			base.OnItemSelect(itemData, comIcon, count);
			m_UISellEquipment.m_LastSelectedItem = (EquipmentData)itemData;
		}
	}
}
