using System;
using System.Collections.Generic;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bag prefab's view, shared by the browse, sell and upgrade controllers on it: each Launch
/// clears it, shows its own parts, sets the items, filter, sort and select, and builds the grid.
/// </summary>
public class UIBaseBag : MonoBehaviour, ComIconLayoutGroup.ISupplementalIcon
{
	public ComIconLayoutGroup layout;
	public Text txtTitle;
	public Text txtDetail;
	public Button btnEsc;
	public Button btnSwitch;
	public Button btnSellInBulk;
	public Button btnUse;
	public Button btnTranslate;
	public Button btnWear;
	public Button btnUpgrade;
	public Button btnResetValue;
	public Button btnCancelSell;
	public Button btnConfirmToSell;
	public Button btnCancelUpgrade;
	public Button btnConfirmUpgrade;
	public Toggle tglAllEquipment;
	public Toggle tglHelmet;
	public Toggle tglWeapon;
	public Toggle tglArmor;
	public Toggle tglAccessory;
	public Toggle tglAllItem;
	public Toggle tglTransferMaterialItem;
	public Toggle tglCharPiecesItem;
	public Toggle tglEquipmentMaterialItem;
	public Toggle tglOhterItem;
	public ComBagSort comEquipmentSort;
	public ComBagSort comItemSort;
	public GameObject comEquipmentEmptyDetails;
	public GameObject comItemEmptyDetails;
	public ComLabel comCostLabel;

	public ComIconLayoutGroup.IFilterHandler currentFilter;
	public BagSort currentSort;
	public ComSelect currentSelect;
	public List<BaseTxtItemData> currentItemDataList = new List<BaseTxtItemData>();
	public Func<BaseTxtItemData, bool> onCanIncludeItem;
	public Action onIncludeFinish;

	private bool m_ItemIconLongTouch = true;
	private ToggleGroup m_FilterGroup;

	private Toggle[] toggles
	{
		get { return new Toggle[] { tglAllEquipment, tglHelmet, tglWeapon, tglArmor, tglAccessory, tglAllItem, tglTransferMaterialItem, tglCharPiecesItem, tglEquipmentMaterialItem, tglOhterItem }; }
	}

	void Awake()
	{
		m_FilterGroup = gameObject.AddComponent<ToggleGroup>();
		foreach (Toggle toggle in toggles)
		{
			toggle.group = m_FilterGroup;
		}
	}

	/// <summary>
	/// Hides every part, turns the filters off without their listeners, and forgets the handlers.
	/// </summary>
	public void Clear()
	{
		foreach (Button button in new Button[] { btnEsc, btnUse, btnTranslate, btnWear, btnUpgrade, btnResetValue, btnSwitch, btnSellInBulk, btnCancelSell, btnConfirmToSell, btnCancelUpgrade, btnConfirmUpgrade })
		{
			button.gameObject.SetActive(false);
		}
		m_FilterGroup.allowSwitchOff = true;
		foreach (Toggle toggle in toggles)
		{
			toggle.onValueChanged.RemoveAllListeners();
			toggle.isOn = false;
			toggle.gameObject.SetActive(false);
		}
		m_FilterGroup.allowSwitchOff = false;
		comEquipmentSort.gameObject.SetActive(false);
		comItemSort.gameObject.SetActive(false);
		comEquipmentEmptyDetails.SetActive(false);
		comItemEmptyDetails.SetActive(false);
		comCostLabel.gameObject.SetActive(false);
		txtTitle.text = string.Empty;
		txtDetail.text = string.Empty;
		currentFilter = null;
		currentSort = null;
		currentSelect = null;
		onCanIncludeItem = null;
		onIncludeFinish = null;
		m_ItemIconLongTouch = true;
	}

	/// <summary>
	/// Hands the current filter, sort and select to the grid; a multi select asks onCanIncludeItem
	/// and reports to onIncludeFinish as they are at the time of the tap.
	/// </summary>
	public void Init()
	{
		layout.SetFilterHandler(currentFilter);
		layout.SetSortHandler(currentSort);
		layout.SetSelectHandler(currentSelect);
		layout.SetSupplementalIcon(this);
		ComMultiTxtItemSelect multi = currentSelect as ComMultiTxtItemSelect;
		if (multi != null)
		{
			multi.onCanInclude = item => onCanIncludeItem == null || onCanIncludeItem(item);
			multi.onIncludeFinish = () =>
			{
				if (onIncludeFinish != null)
				{
					onIncludeFinish();
				}
			};
		}
	}

	public void RefreshIcons()
	{
		layout.SetIconData(LegendItemIcon.Create(currentItemDataList, m_ItemIconLongTouch));
		layout.Build();
	}

	public void SetItemIconLongTouch(bool enable)
	{
		m_ItemIconLongTouch = enable;
	}

	/// <summary>
	/// One entry of count 1 for each unit the multi select includes.
	/// </summary>
	public List<BaseTxtItemData> GetIncludedItemList()
	{
		List<BaseTxtItemData> list = new List<BaseTxtItemData>();
		foreach (KeyValuePair<BaseTxtItemData, int> pair in ((ComMultiTxtItemSelect)currentSelect).GetIncludedCount())
		{
			for (int i = 0; i < pair.Value; i++)
			{
				list.Add(BaseTxtItemData.Create(pair.Key.itemid, 1, pair.Key is EquipmentData, pair.Key.id));
			}
		}
		return list;
	}

	public IconView CreateSupplementalIcon()
	{
		return new LegendItemGridIcon();
	}

	/// <summary>
	/// The grid shows at least this many slots, the empty ones as grid icons.
	/// </summary>
	public int GetMinIconCount()
	{
		return 8;
	}
}
