using System;
using System.Collections;
using System.Collections.Generic;
using legend.battle.logic;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static g.txt.TXTFactory;

/// <summary>
/// The old smithy: the forge table's equipment as smithy cells; the chosen one shows its material
/// chain (tap the material to choose the piece to give up) and its gold, and forges.
/// </summary>
public class UISmithy : BaseUGUI
{
	[SerializeField]
	private ComIconLayoutGroup m_ItemLayout;
	[SerializeField]
	private ComSmithyItemRelationship m_Relationship;
	[SerializeField]
	private Button m_BtnEsc;
	[SerializeField]
	private Button m_BtnForge;
	[SerializeField]
	private Button m_BtnSearch;
	[SerializeField]
	private Text m_TxtGold;
	[SerializeField]
	private Text m_TxtMaterial;

	public Action<BaseTxtItemData, List<EquipmentData>> onForgeItem;
	public Action<BaseTxtItemData> onSearchMaterial;

	/// <summary>
	/// The chosen item, kept while the player is away (a battle for materials).
	/// </summary>
	private static int s_SavedIndex;

	private List<BaseTxtItemData> m_Targets = new List<BaseTxtItemData>();
	private List<int> m_Golds = new List<int>();
	private int m_Index;
	private EquipmentData m_Material;

	public UnityAction onTapEsc
	{
		set { m_BtnEsc.onClick.AddListener(value); }
	}

	void Awake()
	{
		m_BtnForge.onClick.AddListener(() =>
		{
			List<EquipmentData> materials = new List<EquipmentData>();
			if (m_Material != null)
			{
				materials.Add(m_Material);
			}
			onForgeItem(m_Targets[m_Index], materials);
		});
		m_BtnSearch.onClick.AddListener(() => onSearchMaterial(m_Targets[m_Index].makeUpData.material1));
		m_Relationship.onTapRelationship = index =>
		{
			if (index == 0)
			{
				SaveUIState();
				LogicSmithySelectMaterial select = new LogicSmithySelectMaterial((EquipmentData)m_Targets[m_Index].makeUpData.material1);
				select.onSelectMaterial = data => ShowMaterial(data);
				LegendRoot.GetInstance().ActiveObj(select);
			}
		};
		ComSingleSelectOnlyTap tap = ComSelect.Build<ComSingleSelectOnlyTap>(m_ItemLayout.gameObject, true);
		tap.onSelect = view => Select(m_Targets.IndexOf((BaseTxtItemData)view.obj));
		m_ItemLayout.SetSelectHandler(tap);
	}

	/// <summary>
	/// Each equipment the forge table makes, once, with its recipe: a piece of its own kind and the
	/// row's gold; keepState selects the item saved last.
	/// </summary>
	public void Build(bool keepState)
	{
		m_Targets.Clear();
		m_Golds.Clear();
		foreach (TXTforge_list row in ForgeListReader.GetInstance().GetRows())
		{
			foreach (string pair in row.forge_list.Split(','))
			{
				int templateId = int.Parse(pair.Split(':')[0]);
				TXTitem table = ItemReader.GetInstance().GetTable(templateId);
				if (table.type > (sbyte)ConstantItemType.Accessory || m_Targets.Exists(t => t.itemid == templateId))
				{
					continue;
				}
				BaseTxtItemData target = BaseTxtItemData.Create(templateId, GameData.GetInstance().GetItemTotalByTemplateId(templateId), true);
				target.makeUpData = new MakeUpData();
				target.makeUpData.material1 = BaseTxtItemData.Create(templateId, 1, true);
				target.makeUpData.material1Need = 1;
				m_Targets.Add(target);
				m_Golds.Add(row.need_gold);
			}
		}
		m_ItemLayout.SetIconData(LegendSimthyItemIcon.CreateViewList(m_Targets));
		m_ItemLayout.Build();
		Select(keepState ? Math.Min(s_SavedIndex, m_Targets.Count - 1) : 0);
	}

	public void SaveUIState()
	{
		s_SavedIndex = m_Index;
	}

	public void BuildByState()
	{
		Build(true);
	}

	public void PlayForge(UnityAction onFinish)
	{
		m_BtnForge.interactable = false;
		AudioManager.GetInstance().PlaySound("Audio/UISFX/ME23");
		StartCoroutine(Forging(onFinish));
	}

	public void ResumeFromPlayForge()
	{
		m_BtnForge.interactable = true;
	}

	private IEnumerator Forging(UnityAction onFinish)
	{
		yield return new WaitForSeconds(1f);
		onFinish();
	}

	/// <summary>
	/// A chosen material stays while the same item stays chosen and the piece is still held.
	/// </summary>
	private void Select(int index)
	{
		bool keepMaterial = index == m_Index && m_Material != null && GameData.GetInstance().GetItemData(m_Material.id) != null;
		m_Index = index;
		BaseTxtItemData target = m_Targets[index];
		m_Relationship.Refresh(new List<BaseTxtItemData> { target.makeUpData.material1, target });
		m_TxtGold.text = m_Golds[index].ToString();
		ShowMaterial(keepMaterial ? m_Material : null);
	}

	private void ShowMaterial(EquipmentData material)
	{
		m_Material = material;
		m_TxtMaterial.text = material == null ? string.Empty : material.name + " Lv." + material.lv;
	}
}
