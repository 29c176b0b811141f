/*
 * Shows the upgrade cost panel for an equipment piece: on Start it registers itself as the layout
 * group's update handler and builds two icons, the required material and then gold, from the
 * upgrade table row for eData's rarity. The layout group's update handler hook is UpdateIconView,
 * which colors each cost against the player's holdings and masks the material icon when it is
 * short. eData must be set before Start runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Libra;
using Libra.Unity.UI;
using g.txt;


public class UIRaidEquipUpgrade : MonoBehaviour, ComIconLayoutGroup.IUpdateHandler
{
    [SerializeField]
    private ComIconLayoutGroup m_LayoutGroup;
    [SerializeField]
    private Button m_Cancle;
    [SerializeField]
    private Button m_Upgrade;
    public EquipmentData eData;

    public UnityAction onEscBtn
    {
        set { m_Cancle.onClick.AddListener (value); }
    }
    public UnityAction onUpgradeBtn
    {
        set { m_Upgrade.onClick.AddListener (value); }
    }
    public void Init()
    {
    }
    public void UpdateIconView(Dictionary<IconView, ComIcon> dic)
    {
        int rare = (int)eData.rare;
        var table = legend.battle.logic.AmuletUpgradeReader.GetInstance ().GetTable (rare);
        foreach (var item in dic)
        {
            ComIcon icon = item.Value;
            if (item.Key.obj is MoneyData)
            {
                // Gold and item amounts come straight from the table row here, not from formulas;
                // a shortfall exists only when the need is strictly greater than what is held.
                string color = table.need_gold > GameData.GetInstance().money ? "FF3B31FF" : "FFFFFFFF";
                icon.AddSubView ("num", new LegendSubNumIcon (table.need_gold, color));
            }
            else if(item.Key.obj is IItemData)
            {
                //need_item
                int currNum = GameData.GetInstance().GetItemTotalByTemplateId(table.need_item);
                int currNeedNum = table.need_num;
                string color = currNeedNum > currNum ? "FF3B31FF" : "ACF68FFF";
                icon.AddSubView ("num", new LegendSubNumIncludeIcon (currNum, currNeedNum, color, "FFFFFFFF"));
                if (currNeedNum > currNum)
                {
                    icon.AddSubView ("mask", new LegendSubMaskIcon ());
                }
            }
        }
    }
    void Start()
    {
        m_LayoutGroup.SetUpdateHandler(this);
        List<IconView> datalist = new List<IconView>();       
        int rare = (int)eData.rare;
        var table = legend.battle.logic.AmuletUpgradeReader.GetInstance ().GetTable (rare);    
        // The material icon is created with a count of 1; the held and needed numbers are added
        // later as a sub view in UpdateIconView.
        BaseTxtItemData item = BaseTxtItemData.Create (table.need_item, 1);
        IconView mItem = LegendItemIcon.Create(item, false);
        datalist.Add (mItem);

        IconView mMoney = LegendItemIcon.Create (new MoneyData (GameData.GetInstance ().money), false);
        datalist.Add (mMoney);

        m_LayoutGroup.SetIconData(datalist);
        m_LayoutGroup.Build(true, false);       
    }
    void Update()
    {
    }
}
