/*
 * Shows the re-roll panel for an equipment piece's secondary abilities: Init fills one lockable
 * ability slot per entry of eData.subAbility, wires the toggles that set currentSelect, and writes
 * the stone and gold costs. UpdateIconView later colors the cost icons against the player's gold
 * and items. eData must be assigned before Init, and the gold cost depends on the item's
 * resetSecondaryCount.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using UnityEngine.UI;
using Libra;
using Libra.Unity.UI;
using g.formula;

public class UIRaidEquipResetValue : MonoBehaviour
{
    [SerializeField]
    private ComIconLayoutGroup m_LayoutGroup;
    [SerializeField]
    private Button m_Cancle;
    [SerializeField]
    private Button m_Upgrade;
    [SerializeField]
    private ComAbilityWithLock[] m_SubAbilitys5th;
    [SerializeField]
    private Text stoneCostNum;
    [SerializeField]
    private Text moneyCost;
    [SerializeField]
    private Toggle[] toggleList;    
    /// <summary>
    /// Index of the last toggle switched on; it keeps its previous value, 0 by default, until some
    /// toggle is turned on.
    /// </summary>
    public int currentSelect;
    public EquipmentData eData;

    /// <summary>
    /// Each assignment adds another listener rather than replacing the previous one, so assigning
    /// twice makes one click run both.
    /// </summary>
    public UnityAction onEscBtn
    {
        set { m_Cancle.onClick.AddListener(value); }
    }
    public UnityAction onUpgradeBtn
    {
        set { m_Upgrade.onClick.AddListener(value); }
    }
    protected void ProcessSelect(int i)
    {
        // The lambda captures the parameter i, so each toggle reports its own index; turning a
        // toggle off leaves currentSelect unchanged.
        toggleList[i].onValueChanged.AddListener((bool isOn) =>
        {
            if (isOn)
            {
                currentSelect = i;
            }
        });
    }
    public void Init()
    {
        // Exactly four toggles are wired here, so toggleList needs at least four entries.
        for (int i = 0; i < 4; ++i)
        {
            ProcessSelect(i);
        }
        if (eData.subAbility.Count > 0)
        {
            for (int i = 0; i < eData.subAbility.Count; ++i)
            {
                // Abilities beyond the number of slots are skipped, and slots past the ability
                // count are not activated here.
                if(i < m_SubAbilitys5th.Length)
                {
                    ComAbilityWithLock ability = m_SubAbilitys5th [i];
                    EquipmentData.SubAbilityData ad = eData.subAbility [i];
                    ability.gameObject.SetActive(true);
                    if (ad.isLock)
                    {
                        //锁定状态 ： 则直接初始化自带锁状态
                        ability.Lock (i);
                        // Disabling the Toggle component stops a locked ability from being clicked
                        // and chosen as currentSelect.
                        toggleList [i].enabled = false;
                    } 
                    else
                    {
                        //未锁定状态 ： 则消除 锁图标 ， 赋予值 
                        toggleList [i].transform.FindChild ("Disable").GetComponent<Image> ().enabled = false;
                        ability.Set (ad);
                    }
                }
            }
        }
        int numberOfMaterial = GFormula.runIntFormula ("refine_need_item_num");
        stoneCostNum.text = numberOfMaterial.ToString ();
        // The gold formula takes the item's resetSecondaryCount as its only argument, so the price
        // can change with each re-roll already made; the stone formula takes no argument.
        int moneyC = GFormula.runIntFormula ("refine_need_item_gold", new int[] { eData.PItem.resetSecondaryCount });
        moneyCost.text = moneyC.ToString ();      
    }
    public void UpdateIconView(Dictionary<IconView, ComIcon> dic)
    {
        // Gold and stone counts use the same re-roll formulas as Init; the stone template comes
        // from the upgrade table keyed by rarity.
        int rare = (int)eData.rare;
        var table = legend.battle.logic.AmuletUpgradeReader.GetInstance ().GetTable (rare);
        int needGold = GFormula.runIntFormula ("refine_need_item_gold", new int[] { eData.PItem.resetSecondaryCount });
        int needNum = GFormula.runIntFormula ("refine_need_item_num");
        foreach (var item in dic)
        {
            ComIcon icon = item.Value;
            if (item.Key.obj is MoneyData)
            {
                // The first color is used only when the required gold is strictly greater than the
                // player's money; an equal amount shows the second color.
                string color = needGold > GameData.GetInstance().money ? "FF3B31FF" : "FFFFFFFF";
                icon.AddSubView ("num", new LegendSubNumIcon (needGold, color));
            }
            else if (item.Key.obj is IItemData)
            {
                //need_item
                int currNum = GameData.GetInstance().GetItemTotalByTemplateId(table.need_item);
                int currNeedNum = needNum;
                // Example: needNum 3 with 1 owned picks the first color and, below, also adds a
                // mask; with 3 owned, neither happens.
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
    }
    // Update is called once per frame
    void Update()
    {
    }
}
