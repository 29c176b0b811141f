/*
 * Runs the normal-item selling mode of the shared bag view, the item counterpart of the equipment
 * version. Launch resets the bag, installs a normal-item filter, sort and multi-select over items
 * on sale, hooks the include callbacks and category toggles, and finally switches on the All
 * toggle to build the first list. The sell button groups the included entries by id for a
 * confirmation dialog, and its button 1 passes the included list to onSellItem when one is
 * assigned.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Libra;
using Libra.Unity.UI;


public class UISellItem : UIBaseBagController
{
	/// <summary>
	/// Left null until a caller assigns it; ClickDialog checks for null before invoking.
	/// </summary>
	public ItemDelegate onSellItem;
	private NormalItemData m_LastSelectedItem;
		
	public void Launch()
	{
		baseBag.Clear();
		baseBag.btnCancelSell.gameObject.SetActive(true);
		baseBag.btnConfirmToSell.gameObject.SetActive(true);
        baseBag.tglAllItem.gameObject.SetActive(true);
		baseBag.tglTransferMaterialItem.gameObject.SetActive(true);
		baseBag.tglCharPiecesItem.gameObject.SetActive(true);
        baseBag.tglEquipmentMaterialItem.gameObject.SetActive(true);
		baseBag.tglOhterItem.gameObject.SetActive(true);
		baseBag.comItemSort.gameObject.SetActive(true);
		baseBag.comItemEmptyDetails.gameObject.SetActive(true);
		baseBag.comCostLabel.gameObject.SetActive(true);
        baseBag.comCostLabel.gameObject.SetActive(true);
        baseBag.currentFilter = new NormalItemFilter();
		baseBag.currentSort = new TxtItemSort();
		baseBag.currentSelect = ComSelect.Build<ComMultiTxtItemSelect>(gameObject, true);

		baseBag.currentItemDataList = BaseTxtItemData.Transfer(GameData.GetInstance().GetOnSaleNormalItemDataList());
		baseBag.comItemSort.Init((TxtItemSort)baseBag.currentSort, baseBag.RefreshIcons);
		baseBag.comCostLabel.SetLabel(0);
		baseBag.Init();
		

		baseBag.onCanIncludeItem = IsCanIncludeItem;
		baseBag.onIncludeFinish = IncludeOK;

		baseBag.tglAllItem.onValueChanged.AddListener(HandleTglAll);
		baseBag.tglEquipmentMaterialItem.onValueChanged.AddListener(HandleTglEquipmentUpgrade);
		baseBag.tglTransferMaterialItem.onValueChanged.AddListener(HandleTglTransfer);
		baseBag.tglOhterItem.onValueChanged.AddListener(HandleTglOhters);
		baseBag.tglCharPiecesItem.onValueChanged.AddListener(HandleTglCharPieces);
       
		// Set after the listeners are attached so the All handler runs and builds the initial
		// icons.
		baseBag.tglAllItem.isOn = true;
        baseBag.SetItemIconLongTouch(false);
	}
	
	void HandleTglAll(bool isOn)
	{
		if(isOn) 
		{
			BuildIcons(NormalItemFilter.FilterType.All);
		}
	}
	void HandleTglTransfer(bool isOn)
	{
		if(isOn) 
		{
			BuildIcons(NormalItemFilter.FilterType.Transfer);
		}
	} 
	void HandleTglEquipmentUpgrade(bool isOn)
	{
		if(isOn) 
		{
			BuildIcons(NormalItemFilter.FilterType.EquipmentUpgrade);
		}
	} 
	void HandleTglOhters(bool isOn)
	{
		if(isOn) 
		{
			BuildIcons(NormalItemFilter.FilterType.Others);
		}
	} 		
	void HandleTglCharPieces(bool isOn)
	{
		if(isOn) 
		{
			BuildIcons(NormalItemFilter.FilterType.CharPieces);
		}
	}   
	
	// 创建道具图标后，可以选中条件 
	bool IsCanIncludeItem(BaseTxtItemData itemData)
	{
		// Every item can be included; the check also records the item it was last asked about.
		m_LastSelectedItem = (NormalItemData)itemData;
		return true;
	}
	
	void IncludeOK()
	{
        int sellCost = 0;
        var list = baseBag.GetIncludedItemList();
        foreach (var data in list)
        {
            sellCost += BaseTxtItemData.CalPrice(data);
        }
        baseBag.comCostLabel.SetLabel(sellCost);
	}
	
	void BuildIcons(NormalItemFilter.FilterType filter)
	{
		((NormalItemFilter)baseBag.currentFilter).SetFilter(filter);
		baseBag.RefreshIcons();
	}
	
	void HandleBtnSell()
	{
		var dataList = baseBag.GetIncludedItemList();
		var list = new List<IconView>();
		// With nothing included the button does nothing and no dialog opens.
		if(dataList.Count == 0) return;
		
		var newList = new List<BaseTxtItemData>();
        
		// Entries sharing an id collapse into one copy whose PItem.num counts them: three included
		// entries with id 7 become one entry with PItem.num 3.
		foreach (var data in dataList)
		{
			bool hasItem = false;
			
			BaseTxtItemData baseItem = null;
			foreach (var auxData in newList)
			{
				if(auxData.id == data.id) 
				{
					hasItem = true;
					baseItem = auxData;
					break;
				}
			}
			
			if(!hasItem)
			{
				// The copy is built from the first matching entry, then its num is reset to 1 so
				// counting starts from this one entry.
				var baseData = BaseTxtItemData.Create(data.itemid, data.GetCount(), false, data.id);
				newList.Add(baseData);
				baseData.PItem.num = 1;
			}
			else
			{
				baseItem.PItem.num += 1;
			}
		}
		
		foreach (var data in newList)
		{
			var item = (LegendItemIcon)LegendItemIcon.Create(data, false);
			item.enableLongTouchForDetail = false;
			list.Add(item);
		}

		// The price is computed from the ungrouped dataList, not from newList.
		LegendRoot.GetInstance().PopSellItemConfirmIconQueryDialog(LocalizationManager.GetInstance().GetString("${UI_EQU_17}"), string.Empty, list, BaseTxtItemData.CalPrice(dataList), null, ClickDialog, string.Empty);
	}
	void Awake()
	{
		baseBag.btnConfirmToSell.onClick.AddListener(HandleBtnSell);
	}

	void ClickDialog(AlertDialog alertDialog, byte whichButton, int dialogId)
	{
		if(whichButton == 1 && onSellItem != null) 
		{
			onSellItem(baseBag.GetIncludedItemList());
		}
		// The dialog is closed after the callback, for either button.
		alertDialog.Cancel();
	}
	
	public UnityAction onTapCancel
	{
		set { baseBag.btnCancelSell.onClick.AddListener(value); } 
	}
	
	public delegate void ItemDelegate(List<BaseTxtItemData> datalist);
}
