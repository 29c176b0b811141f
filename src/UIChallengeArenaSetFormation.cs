/*
 * Lets the player fill six challenge-arena formation slots from a filterable, sortable character
 * grid. Refresh wires the filter, a sort that pushes under-limit characters last, and a
 * multi-select capped at six that only admits characters meeting the arena battle-point limit.
 * Each select or deselect writes into m_FormationList, whose six null slots are created in Awake,
 * and RefreshFormation then redraws m_IconList from it. Slots can be swapped by drag and drop, and
 * tapping a filled slot clears its selection. The set button passes the list to onSetFormation
 * when at least one slot is filled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;
using Libra.Unity.UI;
using com.tellaren.legend.net.protocol;

/// <summary>
/// 设置战斗阵容
/// </summary>
public class UIChallengeArenaSetFormation : MonoBehaviour, ComIconLayoutGroup.IUpdateHandler
{
    [SerializeField]
    Text m_TxtCondition;
    /// <summary>
    /// 返回按钮
    /// </summary>
    [SerializeField]
    Button m_BtnEsc;
    /// <summary>
    /// 设置战斗阵容按钮
    /// </summary>
    [SerializeField]
    Button m_BtnSetFormation;
    /// <summary>
    /// 战斗阵容图标列表
    /// </summary>
    [SerializeField]
    ComIcon[] m_IconList;
    /// <summary>
    /// 所有角色图标列表
    /// </summary>
    [SerializeField]
    ComIconLayoutGroup m_CharacterLayout;
    /// <summary>
    /// 过滤下拉菜单
    /// </summary>
    [SerializeField]
    ComCharFilterDropdown m_ComCharFilterDropdown;
    /// <summary>
    /// 排序下拉菜单
    /// </summary>
    [SerializeField]
    ComCharSortDropdown m_ComCharSortDropdown;
    /// <summary>
    /// 包围角色列表
    /// </summary>
    ComMultiCharSelect m_CharacterLayoutSelect;

    /// <summary>
    /// 战斗阵容角色数
    /// </summary>
    const int m_FormationCharacterCount = 6;


    /// <summary>
    /// Receives the live slot list itself, with empty slots still null.
    /// </summary>
    public UnityEngine.Events.UnityAction<System.Collections.Generic.List<CharacterData>> onSetFormation = (list) => { };
    /// <summary>
    /// Slot order matters: index i is drawn in m_IconList[i], and null marks an empty slot.
    /// </summary>
    private List<CharacterData> m_FormationList = new List<CharacterData>();

	public UnityEngine.Events.UnityAction onTapEsc
    {
        set
        {
            // Each assignment adds another listener rather than replacing the previous one.
            m_BtnEsc.onClick.AddListener(value);
        }
    }

    public void UpdateIconView(Dictionary<IconView, ComIcon> dic)
    {
        foreach (KeyValuePair<IconView, ComIcon> keyPair in dic)
        {
            IconView iconView = keyPair.Key;
            ComIcon comIcon = keyPair.Value;
            // Only character icons get the battle-point sub view; other icon types in the grid are
            // left alone.
            if (iconView is LegendCharIcon)
            {
                CharacterData characterData = (CharacterData)keyPair.Key.obj;

                
                comIcon.AddSubView("bp", new LegendSubBPIcon(characterData));
            }
        }

    }

    public void Init()
    { 
    }

    /// <summary>
    /// Awake must run first, since RefreshFormation reads the six slots it creates.
    /// </summary>
    public void Refresh()
    {
        CharFilter filter = new CharFilter();
        m_ComCharFilterDropdown.Init(filter, () =>
        {
            // Changing filter or sort rebuilds the grid through the handlers registered below.
            m_CharacterLayout.Build(true, false);
        });

        CharSort sort = new ChallengeArenaCharSort();
        m_ComCharSortDropdown.Init(sort, () =>
        {
            m_CharacterLayout.Build(true, false);
        });

        m_CharacterLayoutSelect = ComSelect.Build<ComMultiCharSelect>(m_CharacterLayout.gameObject);
        m_CharacterLayoutSelect.selectLimit = 6;
        m_CharacterLayoutSelect.onCheckCanInclude = (iconView) =>
        {
            CharacterData characterData = (CharacterData)iconView.obj;
            int battlePointLimit = GameData.GetInstance().GetChallengeArenaBattlePointLimit();
            // A character exactly at the limit is allowed, e.g. limit 500 admits 500 but not 499.
            return characterData.battlePoint >= battlePointLimit;
        };
        m_CharacterLayoutSelect.onSelectIconFinish = (IconView iconView, bool bSelect) =>
        {
            if (bSelect)
            {
                // A new pick goes into the first empty slot; with no empty slot the pick is not
                // placed.
                for (int i = 0, icount = m_FormationList.Count; i < icount; i++)
                {
                    if (m_FormationList[i] == null)
                    {
                        m_FormationList[i] = (CharacterData)iconView.obj;
                        break;
                    }
                }
                
            }
            else
            {
                // Deselect empties only the first slot holding an equal character.
                for (int i = 0, icount = m_FormationList.Count; i < icount; i++)
                {
                    if (m_FormationList[i] != null && m_FormationList[i].Equals((CharacterData)iconView.obj))
                    {
                        m_FormationList[i] = null;
                        break;
                    }
                }
            }

            RefreshFormation();
        };

        m_CharacterLayout.SetSelectHandler(m_CharacterLayoutSelect);
        m_CharacterLayout.SetIconData(LegendCharIcon.Create(GameData.GetInstance().GetCharacterList(), false));
        m_CharacterLayout.SetFilterHandler(filter);
        m_CharacterLayout.SetSortHandler(sort);
        m_CharacterLayout.Build(true, false);

        RefreshFormation();
    }

    void RefreshFormation()
    {
        // Indexes m_FormationList by icon index, so m_IconList must not hold more than six icons.
        for (int i = 0, icount = m_IconList.Length; i < icount; i++)
        {
            if (m_FormationList[i] != null)
            {
                SetupFormationIcon(m_FormationList[i], m_IconList[i]);
                // Dragging is enabled only on filled slots.
                m_IconList[i].gameObject.GetComponent<DragMe>().enabled = true;
            }
            else
            {
                m_IconList[i].ClearIcon();
                m_IconList[i].gameObject.GetComponent<DragMe>().enabled = false;
            }
        }
    }

    void SetupFormationIcon(CharacterData characterData, ComIcon comIcon)
    {
        LegendCharIcon legendCharIcon = (LegendCharIcon)LegendCharIcon.Create(characterData, false);
        legendCharIcon.enableLongTouchForDetail = false;
        comIcon.SetupIcon(legendCharIcon);

        comIcon.AddSubView("bp", new LegendSubBPIcon(characterData));

        ComTapObject comTapObject = ComTapObject.SetupTouch(comIcon.gameObject, true);
        comTapObject.onTap = (GameObject obj) =>
        {
            // Tapping a filled slot asks the grid selection to drop this character.
            m_CharacterLayoutSelect.ClearSelect(characterData);
        };
    }

    void Awake()
    {
        m_BtnSetFormation.onClick.AddListener(() =>
        {
            int formationCount = 0;
            foreach (CharacterData characterData in m_FormationList)
            {
                if (characterData != null)
                {
                    ++formationCount;
                }
            }

            // An all-empty formation is never sent.
            if (formationCount > 0)
            {
                onSetFormation(m_FormationList);
            }
        });

        m_TxtCondition.text = LocalizationManager.GetInstance().GetString("${LOC_TRIALROAD_2}", GameData.GetInstance().GetChallengeArenaBattlePointLimit());
        for (int i = 0; i < m_FormationCharacterCount; i++)
        {
            m_FormationList.Add(null);
        }

        // Drop handling is set up once per slot here, while tap handling is reattached on each
        // redraw by SetupFormationIcon.
        for (int i = 0, icount = m_IconList.Length; i < icount; i++)
        {
            SetupDrop(m_IconList[i]);
        }
    }

    void SetupDrop(ComIcon comIcon)
    {
        var dragMe = comIcon.gameObject.GetComponent<DragMe>();
        dragMe.onDrop = (GameObject obj) =>
        {
            // Both stay -1 unless their icons are found in m_IconList; only when both are found
            // are the two slots swapped, e.g. an exchange between slot 0 and slot 3 trades their
            // characters, empty slots included.
            int dragIdx = -1;
            int dropIdx = -1;

            ComIcon droppedComIcon = obj.GetComponent<ComIcon>();
            if (droppedComIcon != null)
            {
                for (int i = 0, iCount = m_IconList.Length; i < iCount; i++)
                {
                    if (droppedComIcon.Equals(m_IconList[i]))
                    {
                        dropIdx = i;
                    }

                    if (comIcon.Equals(m_IconList[i]))
                    {
                        dragIdx = i;
                    }
                }

                if (dragIdx > -1 && dropIdx > -1)
                {
                    CharacterData temp = m_FormationList[dragIdx];
                    m_FormationList[dragIdx] = m_FormationList[dropIdx];
                    m_FormationList[dropIdx] = temp;
                    RefreshFormation();
                }
            }
        };
    }

    /// <summary>
    /// Keeps the base order but moves every character below the arena limit to the end, in their
    /// existing order, e.g. A 900, B 400, C 800 with limit 500 becomes A, C, B.
    /// </summary>
    class ChallengeArenaCharSort : CharSort
    {
        public override List<IconView> Sort(List<IconView> list)
        {
            List<IconView> sortedList = base.Sort(list);
            List<IconView> lastList = new List<IconView>();
            int battlePointLimit = GameData.GetInstance().GetChallengeArenaBattlePointLimit();
            foreach (IconView icon in sortedList)
            {
                CharacterData cdata = (CharacterData)icon.obj;
                if (cdata.battlePoint < battlePointLimit)
                {
                    lastList.Add(icon);
                }
            }

            foreach (IconView icon in lastList)
            {
                sortedList.Remove(icon);
                sortedList.Add(icon);
            }

            return sortedList;
        }
    }
}
