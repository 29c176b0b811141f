/*
 * Drives a skill level-up panel. SetSkill loads the chosen skill and resets the picked materials.
 * Three refresh methods then redraw the chance and price, the four material choices and the picked
 * slots, all from the shared m_SelectMaterialList. Tapping a material adds a one-count copy to
 * that list, up to six and only while the owned count exceeds what is already picked; tapping a
 * picked slot removes it, and each change reruns all three refreshes. The upgrade button groups
 * the picks by item id, fetches that many real items from GameData, checks level cap, money and
 * emptiness, and hands the result to onLevelUpSkill.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using com.tellaren.legend.net.protocol;
using Libra.Unity.UI;
using LitJson;

public class ComActiveSkillLevelUp : MonoBehaviour, ComIconLayoutGroup.ISupplementalIcon, ComIconLayoutGroup.IUpdateHandler
{
    public delegate void LevelUpSkill(ActiveSkillData skillData, List<NormalItemData> list);
    /// <summary>
    /// Defaults to an empty lambda so the upgrade button can invoke it without a null check;
    /// callers assign their handler here.
    /// </summary>
    public LevelUpSkill onLevelUpSkill = (skillData, list) => { };
    [SerializeField]
    ComIcon m_SkillIcon;
    [SerializeField]
    ComLabel m_NameLabel;
    [SerializeField]
    ComExp m_SkillLv;
    [SerializeField]
    ComLabel m_PrevLvSkillIntro;
    [SerializeField]
    ComLabel m_NextLvSkillIntro;
    [SerializeField]
    ComIconLayoutGroup m_ComMaterialLayout;
    [SerializeField]
    ComLabel m_PriceLabel;
    [SerializeField]
    ComLabel m_UpgradeChanceLabel;
    [SerializeField]
    Image m_ImgUpgradeChance;
    [SerializeField]
    Button m_BtnUpgrade;
    [SerializeField]
    GameObject m_GoDisbaleUpgrade;
    [SerializeField]
    GameObject[] m_GoNextLv;
    [SerializeField]
    ComIconLayoutGroup m_SelectedMaterialLayout;

    ActiveSkillData m_SelectedSkillData;
    const int MaxSelectedMaterial = 6;
    /// <summary>
    /// Picked materials, one entry per unit; stays null until SetSkill runs, so SetSkill must be
    /// called before any material tap or upgrade tap.
    /// </summary>
    List<NormalItemData> m_SelectMaterialList;
    public void Init()
    {
    }

    public void UpdateIconView(Dictionary<IconView, ComIcon> dic)
    {
        foreach (KeyValuePair<IconView, ComIcon> keyPair in dic)
        {
            NormalItemData itemData = (NormalItemData)keyPair.Key.obj;
            // Shows how many of this material remain unpicked, e.g. owning 5 with 2 already picked
            // shows 3, drawn red once it reaches 0.
            int count = itemData.GetCount() - GetSelectedMaterialCountById(itemData.itemid);
            keyPair.Value.AddSubView("count", new LegendSubNumIcon(count, count == 0 ? "FF3B31FF" : "FFFFFFFF"));
        }
    }

    /// <summary>
    /// Reported as the minimum icon count to the picked-material layout, which registers this
    /// object as its supplemental-icon source in Awake.
    /// </summary>
    public int GetMinIconCount()
    {
        return 6;
    }

    public IconView CreateSupplementalIcon()
    {
        return new LegendItemGridIcon();
    }

	public void SetSkill(ActiveSkillData skillData)
    {
        m_SelectedSkillData = skillData;
        // A fresh list each time, so switching skills drops any earlier picks.
        m_SelectMaterialList = new List<NormalItemData>();
        m_NameLabel.SetLabel(m_SelectedSkillData.GetSkillName());
        m_SkillIcon.SetupIcon(LegendSkillIcon.Create(m_SelectedSkillData, true, false, 20));
        m_SkillLv.RefreshLv(m_SelectedSkillData.lv, m_SelectedSkillData.lv + 1);
        m_PrevLvSkillIntro.SetLabel(m_SelectedSkillData.GetSkillDesc());
        m_NextLvSkillIntro.SetLabel(m_SelectedSkillData.nextLvDesc);

        // Next-level parts, the upgrade button and the disabled marker flip on isMaxLv, so a maxed
        // skill shows only the disabled marker.
        foreach (GameObject go in m_GoNextLv)
        {
            go.SetActive(!skillData.isMaxLv);
        }

        m_BtnUpgrade.gameObject.SetActive(!skillData.isMaxLv);
        m_GoDisbaleUpgrade.SetActive(skillData.isMaxLv);

        RefreshPriceAndChance();
        RefreshMaterial();
        RefreshSelectedMaterial();
    }

    IconView CreateMaterialIcon(int templateId)
    {
        // The icon count is the player's total of that template from GameData, narrowed to short.
        IconView iconView = LegendItemIcon.Create(BaseTxtItemData.Create(templateId, (short)GameData.GetInstance().GetItemTotalByTemplateId(templateId), false), false);
        return iconView;
    }

    void RefreshPriceAndChance()
    {
        int upgradeChance = ActiveSkillData.CalUpgradeChance(m_SelectedSkillData, m_SelectMaterialList);
        m_UpgradeChanceLabel.SetLabel(upgradeChance + "%");
        // Chance is a percentage, so e.g. 45 fills the bar to 0.45.
        m_ImgUpgradeChance.fillAmount = upgradeChance / 100.0f;
        int price = ActiveSkillData.CalUpgradeMoney(m_SelectMaterialList);
        m_PriceLabel.SetLabelCompare(price, GameData.GetInstance().money);
    }

    void RefreshMaterial()
    {
        List<IconView> iconList = new List<IconView>();
        // Always four material slots, one per upgrade template id on the skill.
        iconList.Add(CreateMaterialIcon(m_SelectedSkillData.upgradeMaterial1TemplateId));
        iconList.Add(CreateMaterialIcon(m_SelectedSkillData.upgradeMaterial2TemplateId));
        iconList.Add(CreateMaterialIcon(m_SelectedSkillData.upgradeMaterial3TemplateId));
        iconList.Add(CreateMaterialIcon(m_SelectedSkillData.upgradeMaterial4TemplateId));

        m_ComMaterialLayout.SetIconData(iconList);
        m_ComMaterialLayout.Build(true);
    }

    void RefreshSelectedMaterial()
    {
        List<IconView> iconList = new List<IconView>();
        foreach (NormalItemData itemData in m_SelectMaterialList)
        {
            iconList.Add(LegendItemIcon.Create(itemData, true));
        }

        m_SelectedMaterialLayout.SetIconData(iconList);
        m_SelectedMaterialLayout.Build(true);
    }

    int GetSelectedMaterialCountById(int itemId)
    {
        int count = 0;
        foreach (NormalItemData itemData in m_SelectMaterialList)
        {
            if (itemData.itemid == itemId)
            {
                ++count;
            }
        }

        return count;
    }

    void Awake()
    {
        ComSingleSelectOnlyTap comSelect1 = ComSelect.Build<ComSingleSelectOnlyTap>(m_SelectedMaterialLayout.gameObject);
        comSelect1.onSelect = (IconView iconView) =>
        {
            // Removes the tapped entry from the picks, then redraws price, choices and slots.
            m_SelectMaterialList.Remove((NormalItemData)iconView.obj);
            RefreshPriceAndChance();
            RefreshMaterial();
            RefreshSelectedMaterial();
        };
        m_SelectedMaterialLayout.SetSelectHandler(comSelect1);
        m_SelectedMaterialLayout.SetSupplementalIcon(this);
        ComSingleSelectOnlyTap comSelect2 = ComSelect.Build<ComSingleSelectOnlyTap>(m_ComMaterialLayout.gameObject);
        comSelect2.onSelect = (IconView iconView) =>
        {
            // Six-pick cap, the same as the layout's minimum icon count.
            if (m_SelectMaterialList.Count < 6)
            {
                NormalItemData itemData = (NormalItemData)iconView.obj;
                if (itemData.GetCount() - GetSelectedMaterialCountById(itemData.itemid) > 0)
                {
                    // Each pick is a new one-count item data for that id, not the owned stack
                    // itself.
                    m_SelectMaterialList.Add((NormalItemData)BaseTxtItemData.Create(itemData.itemid, 1, false, m_SelectMaterialList.Count));
                    RefreshPriceAndChance();
                    RefreshMaterial();
                    RefreshSelectedMaterial();
                }
            }
        };
		m_ComMaterialLayout.SetSelectHandler(comSelect2);
		m_ComMaterialLayout.SetUpdateHandler(this);
        m_BtnUpgrade.onClick.AddListener(() =>
        {
            // Counts picks per item id, e.g. picks A, A, B give {A: 2, B: 1}, then asks GameData
            // for that many concrete items of each id to send.
            List<NormalItemData> itemList = new List<NormalItemData>();
            Dictionary<int, int> idDic = new Dictionary<int, int>();
            foreach (NormalItemData itemData in m_SelectMaterialList)
            {
                if (!idDic.ContainsKey(itemData.itemid))
                {
                    idDic.Add(itemData.itemid, 0);
                }
                ++idDic[itemData.itemid];
            }

            foreach (KeyValuePair<int, int> keyPair in idDic)
            {
                int templateId = keyPair.Key;
                int count = keyPair.Value;
                List<BaseTxtItemData> itemDataList = GameData.GetInstance().GetSelectedItemDataListByTemplateId(templateId, count);
                foreach (BaseTxtItemData itemData in itemDataList)
                {
                    itemList.Add((NormalItemData)itemData);
                }
            }

            int price = ActiveSkillData.CalUpgradeMoney(m_SelectMaterialList);
            // Checks run in order: max level, not enough money for the price of the picks, no
            // items gathered; only if all pass does onLevelUpSkill fire.
            if (m_SelectedSkillData.isMaxLv)
            {
                LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_62}"));
            }
            else if (GameData.GetInstance().money < price)
            {
                LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_6}"));
            }
            else if (itemList.Count == 0)
            {
                LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_60}"));
            }
            else
            {
                onLevelUpSkill(m_SelectedSkillData, itemList);
            }
        });
    }
}
