/*
 * Refresh collects the player's items whose table gives character exp above 0, clears the choice,
 * builds the grid and draws the preview. Each change to the multi select calls RefreshPreview.
 * That preview shows the level and exp UpgradeNewCharacter gives, and the CalUpgradeMoney cost
 * against the player's gold. Confirm checks the same list again: an empty choice and too little
 * gold each show a warning, and otherwise the list goes to onCharacterLevelUp.
 */
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using Libra.Unity.UI;
using legend.battle.logic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Levelling a hero with exp items: the player's exp items to pick from, the level and exp the
/// picked ones would give and their gold cost; confirm checks the choice and the gold.
/// </summary>
public class UICharacterLevelUp : BaseUGUI
{
	public delegate void CharacterLevelUp(List<BaseTxtItemData> list);

	public CharacterLevelUp onCharacterLevelUp = delegate { };

	[SerializeField]
	Button m_BtnEsc;
	[SerializeField]
	Button m_BtnConfirm;
	[SerializeField]
	ComIconLayoutGroup m_ItemLayout;
	[SerializeField]
	ComName m_ComName;
	[SerializeField]
	Text m_TxtLv;
	[SerializeField]
	Text m_TxtExp;
	[SerializeField]
	Text m_TxtNextLv;
	[SerializeField]
	ComLabel m_CostLabel;
	[SerializeField]
	Text m_TxtLevelUp;

	CharacterData m_CharData;
	ComMultiTxtItemSelect m_Select;

	public UnityEngine.Events.UnityAction onTapEsc
	{
		set { m_BtnEsc.onClick.AddListener(value); }
	}

	void Awake()
	{
		m_Select = ComSelect.Build<ComMultiTxtItemSelect>(m_ItemLayout.gameObject);
		// This keeps the preview and cost in step with every pick.
		m_Select.onIncludeFinish = RefreshPreview;
		m_ItemLayout.SetSelectHandler(m_Select);
		m_BtnConfirm.onClick.AddListener(() =>
		{
			List<BaseTxtItemData> list = GetSelectedList();
			if (list.Count == 0)
			{
				LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_63}"));
			}
			else if (GameData.GetInstance().money < CharacterData.CalUpgradeMoney(list))
			{
				LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_6}"));
			}
			else
			{
				onCharacterLevelUp(list);
			}
		});
	}

	/// <summary>
	/// Redraws the hero and the exp items the player holds; the choice starts empty.
	/// </summary>
	public void Refresh(CharacterData charData)
	{
		m_CharData = charData;
		m_TxtLevelUp.text = string.Empty;
		List<BaseTxtItemData> items = new List<BaseTxtItemData>();
		foreach (PItem item in GameData.GetInstance().Player.items)
		{
			if (ItemReader.GetInstance().GetTable(item.itemId).character_exp > 0)
			{
				items.Add(BaseTxtItemData.Create(item));
			}
		}
		// Init runs before the new icons are set, so picks from a hero shown earlier are not
		// carried over.
		m_Select.Init();
		m_ItemLayout.SetIconData(LegendItemIcon.Create(items, false));
		m_ItemLayout.Build(true, false);
		RefreshPreview();
	}

	public void NotifyLevelUpSuccess()
	{
		AudioManager.GetInstance().PlaySound("Audio/UISFX/ME22");
		// The text stays until the next Refresh clears it.
		m_TxtLevelUp.text = "LEVEL UP";
	}

	private List<BaseTxtItemData> GetSelectedList()
	{
		List<BaseTxtItemData> list = new List<BaseTxtItemData>();
		foreach (KeyValuePair<BaseTxtItemData, int> pair in m_Select.GetIncludedCount())
		{
			// One entry for each kind with its full count. For example, three of one exp item give
			// a single entry of count 3, not three entries of 1.
			list.Add(BaseTxtItemData.Create(pair.Key.itemid, pair.Value, false, pair.Key.id));
		}
		return list;
	}

	private void RefreshPreview()
	{
		List<BaseTxtItemData> list = GetSelectedList();
		CharacterData next = CharacterData.UpgradeNewCharacter(m_CharData, list);
		m_ComName.Set(m_CharData);
		m_TxtLv.text = "Lv." + m_CharData.lv + "/" + m_CharData.maxLv;
		m_TxtExp.text = m_CharData.exp + "/" + m_CharData.nextLvExp;
		// The next-level line stays blank until something is picked; the current level and exp
		// always show the hero as it is now.
		m_TxtNextLv.text = list.Count == 0 ? string.Empty : "Lv." + next.lv + " " + next.exp + "/" + next.nextLvExp;
		m_CostLabel.SetLabelCompare(CharacterData.CalUpgradeMoney(list), GameData.GetInstance().money);
	}
}
