/*
 * Works the same way as the equipment browser, but with normal items, a NormalItemFilter and a
 * TxtItemSort. A tap shows the item's details. Use passes the picked item to onUseItem. Translate
 * opens LogicItemTranslate on the item and reloads the bag when that object is destroyed.
 */
using System;
using Libra.Unity.UI;

/// <summary>
/// Browsing the normal items: filter, sort, tap one for its details, use it when it can be used, or
/// convert others of its transform group into it.
/// </summary>
public class UIBrowseItem : UIBaseBagController
{
	public Action<NormalItemData> onUseItem;

	private NormalItemData m_Selected;

	void Awake()
	{
		baseBag.btnUse.onClick.AddListener(() =>
		{
			// Nothing happens when no item is picked or no handler is set.
			if (m_Selected != null && onUseItem != null)
			{
				onUseItem(m_Selected);
			}
		});
		// The button is shown only for a picked item whose transformGroup is above 0 (see
		// ShowDetail).
		baseBag.btnTranslate.onClick.AddListener(() =>
		{
			LogicItemTranslate logic = new LogicItemTranslate(m_Selected.PItem);
			// Reloading after the conversion makes the grid show the counts as they are after the
			// exchange.
			logic.onObjDestroy = Refresh;
			LegendRoot.GetInstance().ActiveObj(logic);
		});
	}

	public void Launch()
	{
		UIBaseBag bag = baseBag;
		bag.Clear();
		bag.btnEsc.gameObject.SetActive(true);
		bag.btnSwitch.gameObject.SetActive(true);
		bag.btnSellInBulk.gameObject.SetActive(true);
		bag.comItemSort.gameObject.SetActive(true);
		bag.comItemEmptyDetails.SetActive(true);
		NormalItemFilter filter = new NormalItemFilter();
		bag.currentFilter = filter;
		bag.currentSort = new TxtItemSort();
		ComSingleSelect select = ComSelect.Build<ComSingleSelect>(gameObject, true);
		select.onSelect = view =>
		{
			ShowDetail((NormalItemData)view.obj);
			return true;
		};
		bag.currentSelect = select;
		bag.currentItemDataList = BaseTxtItemData.Transfer(GameData.GetInstance().GetNormalItemDataList());
		bag.comItemSort.Init(bag.currentSort, bag.RefreshIcons);
		bag.Init();
		ShowFilter(bag.tglAllItem, () => Build(filter, NormalItemFilter.FilterType.All));
		ShowFilter(bag.tglTransferMaterialItem, () => Build(filter, NormalItemFilter.FilterType.Transfer));
		ShowFilter(bag.tglEquipmentMaterialItem, () => Build(filter, NormalItemFilter.FilterType.EquipmentUpgrade));
		ShowFilter(bag.tglCharPiecesItem, () => Build(filter, NormalItemFilter.FilterType.CharPieces));
		ShowFilter(bag.tglOhterItem, () => Build(filter, NormalItemFilter.FilterType.Others));
		ShowDetail(null);
		// Turning the toggle on fires the listener added above, and that builds the first grid;
		// ShowFilter has to run first.
		bag.tglAllItem.isOn = true;
	}

	/// <summary>
	/// Takes up the player's items again after a reply; the selection is dropped.
	/// </summary>
	public void Refresh()
	{
		baseBag.currentItemDataList = BaseTxtItemData.Transfer(GameData.GetInstance().GetNormalItemDataList());
		baseBag.currentSelect.Init();
		ShowDetail(null);
		baseBag.RefreshIcons();
	}

	private void Build(NormalItemFilter filter, NormalItemFilter.FilterType type)
	{
		filter.SetFilter(type);
		baseBag.RefreshIcons();
	}

	private void ShowDetail(NormalItemData itemData)
	{
		m_Selected = itemData;
		baseBag.comItemEmptyDetails.SetActive(itemData == null);
		// For example, three of an item named Potion show "Potion x3", then its description on the
		// next line.
		baseBag.txtDetail.text = itemData == null ? string.Empty : itemData.name + " x" + itemData.GetCount() + "\n" + itemData.desc;
		baseBag.btnUse.gameObject.SetActive(itemData != null && itemData.isUsable);
		baseBag.btnTranslate.gameObject.SetActive(itemData != null && itemData.transformGroup > 0);
	}
}
