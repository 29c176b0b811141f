/*
 * Drives the forging screen: the player picks a quality tier and an equipment part, the screen
 * shows the target items, gold cost and required material count from the matching forge table row,
 * and lists the player's unowned items of the matching rarity as materials. Init wires the forge
 * button and the tier and part buttons. InitMultiCharSelect must run before any
 * ShowTargetEquipment, because that method uses the multi-select component it creates. The forge
 * button checks the selection and money, asks for confirmation and hands the row id and chosen
 * items to SendSynthetizeRequestHandle.
 */
using Libra.Unity.UI;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Libra;
using g.tab.TABFactory;
using legend.battle.logic;
using static g.txt.TXTFactory;

public class UISmithyNew : BaseUGUI, ComIconLayoutGroup.ISupplementalIcon {
    /// <summary>
    /// Signature of the forge request callback: forge table row id plus the selected material
    /// items.
    /// </summary>
    public delegate void ListParamFunc(int id, List<EquipmentData> equipmentList);

    #region UI Object
    public UnityEngine.UI.Button[] synthetizeQualityBtns;
    public UnityEngine.UI.Image synthetizeQualityBtnSelectedImg;
    public UnityEngine.UI.Button[] equipmentPartBtns;
    public UnityEngine.UI.Image equipmentPartBtnSelectedImg;
    public Libra.Unity.UI.ComIconLayoutGroup targetEquipmentLayout;
    public Libra.Unity.UI.ComIconLayoutGroup selfEquipmentLayout;
    public UnityEngine.UI.Button sendSynthetizeRequestBtn;
    public UnityEngine.UI.Text needCoinText;
    public UnityEngine.UI.Text needEquipmentText;
    #endregion


    #region Property
    /// <summary>
    /// Selected tier, 0 to 3 by button position; ShowTargetEquipment maps it to forge table keys 2
    /// to 5.
    /// </summary>
    public int currentQualityIndex;
    /// <summary>
    /// Selected part button index; 4 is only reachable while tier 3 is selected.
    /// </summary>
    public int currentPartIndex = 1;
    int needEquipmentNum;
    int needCoinNum;
    int currentTableID;
    #endregion

    public Button escBtn;

    ComMultiTxtItemSelect m_ComMultiCharSelect;

    #region Event
    public ListParamFunc SendSynthetizeRequestHandle;
    #endregion

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    #region UI Event
    public UnityEngine.Events.UnityAction onTapEsc
    {
        set
        {
            escBtn.onClick.AddListener(value);
        }
    }

    public void Init()
    {
        // The material list is read when the button is tapped and captured for the dialog, so
        // later selection changes don't alter what gets sent.
        sendSynthetizeRequestBtn.onClick.AddListener(() =>
            {
                List<EquipmentData> eList =GetIncludeDataList();

                // Checks run in order, too few selected materials and then too little money, each
                // showing a confirm dialog and stopping.
                if (eList.Count < needEquipmentNum)
                {
                    LegendRoot.GetInstance().PopConfirmDialog("装备素材不足", null);
                    return;
                }

                if(GameData.GetInstance().money < needCoinNum)
                {
                    LegendRoot.GetInstance().PopConfirmDialog("锻造所需金币不足", null);
                    return;
                }

                LegendRoot.GetInstance().PopQueryDialog("是否消耗装备素材进行锻造？", (alertDialog, whichButton, dialogID) =>
                {
                    // Only button 1 sends the request; the dialog is cancelled whichever button
                    // was pressed.
                    if(whichButton == 1)
                    {
                        if (SendSynthetizeRequestHandle != null)
                        {
                            SendSynthetizeRequestHandle(currentTableID, eList);
                        }
                    }
                    alertDialog.Cancel();
                });
                

            });


        int currentMaxLevelID=GameData.GetInstance().GetMaxClearLevelID();

        // Button i reads forge table key i+2 with part 1, the same key ShowTargetEquipment uses
        // for tier i. A button whose need_level is above the highest cleared level gets greyed
        // text, a visible requirement label and no click handler, so it can't be selected.
        for (int i = 0; i < synthetizeQualityBtns.Length; i++)
        {
            TXTforge_list forgeList = ForgeListReader.GetInstance().GetTable(i + 2, 1);
            if(currentMaxLevelID< forgeList.need_level)
            {
                //中文字体颜色会变灰
                UnityEngine.GameObject mGameObject = synthetizeQualityBtns[i].transform.GetChild(0).gameObject;
                Text mText = mGameObject.GetComponent<Text>();

                mText.color = new Color(208/255f, 203/255f, 193/255f);
                mGameObject.transform.GetChild(0).gameObject.SetActive(true);

                int chapterIndex = GameData.GetInstance().GetChapterIndex(forgeList.need_level);

                // Requirement label as group, chapter within group, level: chapterIndex 5 gives
                // 5/4+1 = 2 and 5%4+1 = 2, so a level index of 3 reads 2-2-3.
                string needLevelTxt = ((chapterIndex / 4 + 1) + "-" + (chapterIndex % 4 + 1) + "-" + GameData.GetInstance().GetLevelIndex(forgeList.need_level));

                mGameObject.transform.GetChild(0).GetComponent<Text>().text = 
                    LocalizationManager.GetInstance().GetString("${UI_EQU_60}", needLevelTxt);
            }
            else
            {
                AddBtnDelegateEvent(synthetizeQualityBtns[i].gameObject, SynthetizeQualityBtnHandle);
            }


        }


        for (int i = 0; i < equipmentPartBtns.Length; i++)
        {
            AddBtnDelegateEvent(equipmentPartBtns[i].gameObject, EquipmentPartBtnsHandle);
        }
    }

    public void SynthetizeQualityBtnHandle(GameObject obj)
    {
        for (int i = 0; i < synthetizeQualityBtns.Length; i++)
        {
            if (synthetizeQualityBtns[i].gameObject == obj)
            {
                ClickSynthetizeBtns(i);
            }
        }
    }

    public void EquipmentPartBtnsHandle(GameObject obj)
    {
        for (int i = 0; i < equipmentPartBtns.Length; i++)
        {
            if(equipmentPartBtns[i].gameObject==obj)
            {
                ClickEquipmentPartBtns(i);
            }
        }
    }

    public void ClickSynthetizeBtns(int index)
    {
        // Tier 3 shows the fifth part button; other tiers hide it, and if the old tier was 3 with
        // part 4 picked, the part falls back to 1. The check reads currentQualityIndex before it
        // is overwritten below.
        if(index==3)
        {
            equipmentPartBtns[4].gameObject.SetActive(true);
        }
        else
        {
            if (currentQualityIndex==3 && currentPartIndex==4)
            {
                currentPartIndex = 1;
            }
            equipmentPartBtns[4].gameObject.SetActive(false);
        }


        currentQualityIndex = index;
        ShowTargetEquipment(currentQualityIndex, currentPartIndex);
    }

    public void ClickEquipmentPartBtns(int index)
    {
        currentPartIndex = index;
        ShowTargetEquipment(currentQualityIndex, currentPartIndex);
    }

    /// <summary>
    /// Moves each selection marker by reparenting it under the chosen button and resetting its
    /// scale and anchored position.
    /// </summary>
    public void ShowTargetEquipment(int qualityIndex, int partIndex)
    {
        synthetizeQualityBtnSelectedImg.transform.parent = synthetizeQualityBtns[qualityIndex].transform;
        synthetizeQualityBtnSelectedImg.transform.localScale = Vector2.one;
        (synthetizeQualityBtnSelectedImg.transform as RectTransform).anchoredPosition = Vector2.zero;

        equipmentPartBtnSelectedImg.transform.parent = equipmentPartBtns[partIndex].transform;
        equipmentPartBtnSelectedImg.transform.localScale = Vector2.one;
        (equipmentPartBtnSelectedImg.transform as RectTransform).anchoredPosition = Vector2.zero;

        int forgeListId = 1;

        // Tiers 0 to 3 map to forge table keys 2 to 5; any other value keeps key 1.
        switch (qualityIndex)
        {
            case 0:
                forgeListId = 2;
                break;
            case 1:
                forgeListId = 3;
                break;
            case 2:
                forgeListId = 4;
                break;
            case 3:
                forgeListId = 5;
                break;
        }

        TXTforge_list forgeList=null;
        // Part index i uses part key i+1, except index 4, which uses key 0: tier 1 with part 2
        // reads GetTable(3, 3), and tier 3 with part 4 reads GetTable(5, 0).
        if(partIndex+1!=5)
        {   
            forgeList = ForgeListReader.GetInstance().GetTable(forgeListId, partIndex+1);
        }
        else
        {
            forgeList = ForgeListReader.GetInstance().GetTable(forgeListId, 0);
        }

        currentTableID = forgeList.id;

        // forge_list holds comma-separated id:count pairs; only the id is used, and each target
        // item is shown with count 1.
        string[] itemIdAndNums=forgeList.forge_list.Split(',');
        List<EquipmentData> itemPropertyList = new List<EquipmentData>();
        for (int i = 0; i < itemIdAndNums.Length; i++)
        {
            string itemId=itemIdAndNums[i].Split(':')[0];
            int id=int.Parse(itemId);
            itemPropertyList.Add(BaseTxtItemData.Create(id, 1, true, 0) as EquipmentData);
        }

        List<Libra.Unity.UI.IconView> icons = LegendItemIcon.Create(itemPropertyList, false);

        

        targetEquipmentLayout.SetIconData(icons);
        targetEquipmentLayout.Build(true);

        // Sets the selection limit and required count, then resets the selection and shows 0 over
        // the required number.
        SetSelectLimit(forgeList.need_equipment_num);
        needCoinNum= forgeList.need_gold;
        needEquipmentNum =forgeList.need_equipment_num;
        needCoinText.text =needCoinNum+ "";

        m_ComMultiCharSelect.Init();
        needEquipmentText.text ="0/"+forgeList.need_equipment_num;


        // Material rarity is the tier plus one, except tier 3 with part 4, which lists rarity 5
        // instead of 4.
        if (currentQualityIndex<3)
        {
            ShowSelfEquipments(currentQualityIndex+1);
        }
        else
        {
            if (currentPartIndex==4)
            {
                ShowSelfEquipments(currentQualityIndex + 2);
            }
            else
            {
                ShowSelfEquipments(currentQualityIndex + 1);
            }
        }
    }

    /// <summary>
    /// Sorts by rarity and then by itemid. It returns 0 for equal keys, so two such items come
    /// out in whatever order the sort leaves them.
    /// </summary>
    public int Compare(EquipmentData a,EquipmentData b)
    {
        int rarea = (int)a.rare;
        int rareb = (int)b.rare;
        if (rarea < rareb)
        {
            return -1;
        }
        else if(rarea>rareb)
        {
            return 1;
        }
        else
        {
            if (a.itemid < b.itemid)
            {
                return -1;
            }
            else if (a.itemid > b.itemid)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Keeps items of the given rarity that are not of type The5Equip and have no owner, sorts them
    /// with Compare, then rebuilds the material layout with this object as its supplemental icon
    /// source.
    /// </summary>
    public void ShowSelfEquipments(int rare)
    {
        List<EquipmentData> allEquipments = GameData.GetInstance().GetEquipmentDataList();

        List<EquipmentData> selfEquipments = new List<EquipmentData>();

        for (int i = 0; i < allEquipments.Count; i++)
        {
            if (allEquipments[i].itemType == ConstantItemType.The5Equip)
            {
                continue;
            }

            if (allEquipments[i].owner != null)
            {
                continue;
            }

            if ((int)allEquipments[i].rare == rare)
            {
                selfEquipments.Add(allEquipments[i]);
            }
        }

        selfEquipments.Sort(Compare);

        List<Libra.Unity.UI.IconView> selfIcons = LegendItemIcon.Create(selfEquipments, false);
        selfEquipmentLayout.SetIconData(selfIcons);
        selfEquipmentLayout.SetSupplementalIcon(this);
        selfEquipmentLayout.Build(true);
    }



    #region ISupplementalIcon
    /// <summary>
    /// Supplies the layout a LegendItemGridIcon for its supplemental cells and a minimum icon count
    /// of 12.
    /// </summary>
    public IconView CreateSupplementalIcon()
    {
        return new LegendItemGridIcon();
    }
    public int GetMinIconCount()
    {
        return 12;
    }
    #endregion

    /// <summary>
    /// Also updates needEquipmentNum, which the forge button checks against the selection size.
    /// </summary>
    public void SetSelectLimit(int selectLimit)
    {
        m_ComMultiCharSelect.selectLimit = selectLimit;
        needEquipmentNum = selectLimit;
    }
    #region 多项选择
    public void InitMultiCharSelect()
    {
        m_ComMultiCharSelect = selfEquipmentLayout.gameObject.AddComponent<ComMultiTxtItemSelect>();
        // Rewrites the counter text and keeps its part after the slash: with text 0/3 and two
        // items included, it becomes 2/3.
        m_ComMultiCharSelect.onIncludeFinish = () =>
        {
            string allText = needEquipmentText.text;
            needEquipmentText.text = m_ComMultiCharSelect.GetIncludedCount().Count + "/" + (allText.Split('/'))[1];
        };
        m_ComMultiCharSelect.enableReturnToZero = true;
        selfEquipmentLayout.SetSelectHandler(m_ComMultiCharSelect);
    }

    /// <summary>
    /// Returns each included item once, taken from the keys of the included-count dictionary; the
    /// counts are ignored.
    /// </summary>
    protected List<EquipmentData> GetIncludeDataList()
    {
        List<EquipmentData> eList = new List<EquipmentData>();
        Dictionary<BaseTxtItemData, int> count = m_ComMultiCharSelect.GetIncludedCount() as
            Dictionary<BaseTxtItemData, int>;
        foreach (BaseTxtItemData d in count.Keys)
        {
            eList.Add(d as EquipmentData);
        }
        return eList;
    }

    #endregion

    #endregion
}
