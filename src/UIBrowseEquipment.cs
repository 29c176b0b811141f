/*
 * Launch clears the shared bag, shows the equipment parts, and gives it an equipment filter, sort
 * and single select whose pick goes to ShowDetail. It then turns on the "all" toggle, whose
 * listener sets the filter and builds the grid. ShowDetail stores the pick in m_Selected, which
 * the wear, upgrade and reroll buttons wired in Awake act on. Refresh reloads from GameData and
 * keeps the current filter.
 */
using System;
using Libra.Unity.UI;

/// <summary>
/// Browsing the equipment: filter by part, sort, tap a piece for its details, then wear or upgrade
/// it, or reroll a sub ability of raid gear.
/// </summary>
public class UIBrowseEquipment : UIBaseBagController
{
	public Action<EquipmentData> onUpgradeEquipment;
	public Action<EquipmentData> onWearEquipment;

	private EquipmentData m_Selected;

	void Awake()
	{
		// Wear and upgrade do nothing when no piece is picked or no handler is set.
		baseBag.btnWear.onClick.AddListener(() =>
		{
			if (m_Selected != null && onWearEquipment != null)
			{
				onWearEquipment(m_Selected);
			}
		});
		baseBag.btnUpgrade.onClick.AddListener(() =>
		{
			if (m_Selected != null && onUpgradeEquipment != null)
			{
				onUpgradeEquipment(m_Selected);
			}
		});
		// This button is shown only while the pick is a The5Equip piece (see ShowDetail).
		baseBag.btnResetValue.onClick.AddListener(() =>
		{
			LogicRaidEquipResetValue logic = new LogicRaidEquipResetValue();
			logic.pItem = m_Selected.PItem;
			logic.eData = m_Selected;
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
		bag.comEquipmentSort.gameObject.SetActive(true);
		EquipmentFilter filter = new EquipmentFilter();
		bag.currentFilter = filter;
		bag.currentSort = new EquipmentSort();
		ComSingleSelect select = ComSelect.Build<ComSingleSelect>(gameObject, true);
		select.onSelect = view =>
		{
			ShowDetail((EquipmentData)view.obj);
			return true;
		};
		bag.currentSelect = select;
		bag.currentItemDataList = BaseTxtItemData.Transfer(GameData.GetInstance().GetEquipmentDataList());
		// The sort control gets RefreshIcons, so changing the sort rebuilds the grid at once.
		bag.comEquipmentSort.Init(bag.currentSort, bag.RefreshIcons);
		bag.Init();
		// Clear has already removed the old listeners, so each toggle runs only this Build, and
		// only when it turns on.
		ShowFilter(bag.tglAllEquipment, () => Build(filter, EquipmentFilter.FilterType.All));
		ShowFilter(bag.tglHelmet, () => Build(filter, EquipmentFilter.FilterType.Helmet));
		ShowFilter(bag.tglWeapon, () => Build(filter, EquipmentFilter.FilterType.Weapon));
		ShowFilter(bag.tglArmor, () => Build(filter, EquipmentFilter.FilterType.Armor));
		ShowFilter(bag.tglAccessory, () => Build(filter, EquipmentFilter.FilterType.Accessory));
		ShowDetail(null);
		// This must come after ShowFilter: Clear left the toggle off, so turning it on fires the
		// listener just added, and that builds the grid for the first time.
		bag.tglAllEquipment.isOn = true;
	}

	/// <summary>
	/// Takes up the player's equipment again after a reply; the selection is dropped.
	/// </summary>
	public void Refresh()
	{
		baseBag.currentItemDataList = BaseTxtItemData.Transfer(GameData.GetInstance().GetEquipmentDataList());
		baseBag.currentSelect.Init();
		ShowDetail(null);
		baseBag.RefreshIcons();
	}

	private void Build(EquipmentFilter filter, EquipmentFilter.FilterType type)
	{
		filter.SetFilter(type);
		baseBag.RefreshIcons();
	}

	private void ShowDetail(EquipmentData equipment)
	{
		m_Selected = equipment;
		baseBag.comEquipmentEmptyDetails.SetActive(equipment == null);
		baseBag.btnWear.gameObject.SetActive(equipment != null);
		baseBag.btnUpgrade.gameObject.SetActive(equipment != null);
		baseBag.btnResetValue.gameObject.SetActive(equipment != null && equipment.itemType == ConstantItemType.The5Equip);
		if (equipment == null)
		{
			baseBag.txtDetail.text = string.Empty;
			return;
		}
		CharacterData owner = equipment.owner;
		// For example, a piece named Sword at level 5 that is worn gives "Sword Lv.5", then the
		// worn-by line, then one line for each unlocked sub ability, such as "<ability> +12", then
		// the description.
		string detail = equipment.name + " Lv." + equipment.lv + (owner == null ? string.Empty : "\n" + LocalizationManager.GetInstance().GetString("${UI_EQU_WORN_BY}", owner.name));
		foreach (EquipmentData.SubAbilityData sub in equipment.subAbility)
		{
			if (!sub.isLock)
			{
				detail += "\n" + LocalizationManager.GetInstance().GetString("${UI_ABILITY_" + sub.ability + "}") + " +" + sub.value;
			}
		}
		baseBag.txtDetail.text = detail + "\n" + equipment.desc;
	}
}
