/*
 * Base view for character grids built on ComIconLayoutGroup. Subclasses call InitSingleSelect or
 * InitMultiSelect with a filter and sort. Init wires these into the dropdowns and the layout, and
 * each mode removes the other mode's selection component from the layout's GameObject. Single
 * select forwards tapped characters to onSelectCharacter; multi select asks
 * IsCanMultiSelectThisData before including an icon and calls OnMultiSelectFinish afterwards.
 * SetData registers this object as the supplemental-icon source, giving LegendCharGridIcon
 * instances and minGridCount, before it sets the icon data.
 */
using UnityEngine;
using UnityEngine.UI;
using Libra.Unity.UI;
using System.Collections.Generic;

public class UIBaseCharacterList : BaseUGUI, ComIconLayoutGroup.ISupplementalIcon
{
    public delegate void SelectCharacter(CharacterData charData);
    public SelectCharacter onSelectCharacter;

    [SerializeField]
    Button m_BtnEsc;
    [SerializeField]
    ComIconLayoutGroup m_CharacterLayout;
    [SerializeField]
    ComCharFilterDropdown m_ComCharFilterDropdown;
    [SerializeField]
    ComCharSortDropdown m_ComCharSortDropdown;
    /// <summary>
    /// Minimum icon count reported to the layout through ISupplementalIcon.
    /// </summary>
    protected int minGridCount;

    CharFilter m_CharFilter;
    CharSort m_CharSort;
    ComMultiCharSelect m_ComMultiCharSelect;

    public UnityEngine.Events.UnityAction onTapEsc
    {
        set
        {
            // Earlier listeners are cleared, so assigning again replaces the handler instead of
            // stacking it.
            m_BtnEsc.onClick.RemoveAllListeners();
            m_BtnEsc.onClick.AddListener(value);
        }
    }

    public List<CharacterData> GetCurrentViewCharacterList()
    {
        List<CharacterData> ret = new List<CharacterData>();
        foreach (IconView iv in m_CharacterLayout.sortedIconViewList)
        {
            // Each icon's obj is the CharacterData passed to LegendCharIcon.Create in SetData; the
            // result follows the layout's sorted view list.
            CharacterData charData = (CharacterData)iv.obj;
            ret.Add(charData);
        }
        return ret;
    }

    public int GetMinIconCount()
    {
        return minGridCount;
    }

    public IconView CreateSupplementalIcon()
    {
        return new LegendCharGridIcon();
    }

    public void SetData(List<CharacterData> characterList)
    {
        m_CharacterLayout.SetSupplementalIcon(this);                 //！！必须先设置装饰格子再设置SetIconData！！！
        m_CharacterLayout.SetIconData(LegendCharIcon.Create(characterList, true));
    }

    public void RefreshIcons()//根据不同分页 筛选 重新排序
    {
        // Init passes this to both dropdowns, so changing a filter or sort rebuilds the layout.
        m_CharacterLayout.Build(true, false);
    }

    protected void InitSingleSelect(CharFilter filter, CharSort sort)
    {
        Init(filter, sort);

        if (m_ComMultiCharSelect != null)
        {
            // Removed at once, so the single-select handler added next is the one the layout uses.
            DestroyImmediate(m_ComMultiCharSelect);
            m_ComMultiCharSelect = null;
        }

        ComSingleSelectOnlyTap comSelect = m_CharacterLayout.gameObject.AddComponent<ComSingleSelectOnlyTap>();
        m_CharacterLayout.SetSelectHandler(comSelect);
        comSelect.onSelect = SelectCharacterIcon;
    }

    protected void InitMultiSelect(CharFilter filter, CharSort sort, int selectLimit = 10)
    {
        Init(filter, sort);

        // Any single-select component is removed first, so the multi-select handler replaces it.
        ComSingleSelectOnlyTap singleSelect = m_CharacterLayout.gameObject.GetComponent<ComSingleSelectOnlyTap>();
        if (singleSelect != null)
            DestroyImmediate(singleSelect);

        m_ComMultiCharSelect = m_CharacterLayout.gameObject.AddComponent<ComMultiCharSelect>();
        m_ComMultiCharSelect.selectLimit = selectLimit;
        m_CharacterLayout.SetSelectHandler(m_ComMultiCharSelect);
        m_ComMultiCharSelect.onCheckCanInclude = MultiSelectCharacterIcon;
        m_ComMultiCharSelect.onIncludeFinish = MultiSelectFinish;
    }

    protected void SetMultiSelectLimit(int selectLimit)
    {
        // Has no effect until InitMultiSelect has created the component.
        if (m_ComMultiCharSelect != null)
        {
            m_ComMultiCharSelect.selectLimit = selectLimit;
        }
    }

    protected void ResumeDefaultMultiSelectLimit()
    {
        if (m_ComMultiCharSelect != null)
        {
            // Sets a fixed limit of 20, whatever limit InitMultiSelect was given.
            m_ComMultiCharSelect.selectLimit = 20;
        }
    }

    protected List<CharacterData> GetIncludeDataList()//返回所有multi已经选中的武将Data
    {
        List<CharacterData> includeList = new List<CharacterData>();
        // Requires InitMultiSelect to have run, since m_ComMultiCharSelect is otherwise null.
        List<IconView> iconViews = m_ComMultiCharSelect.GetIncluded();

        foreach (IconView iv in iconViews)
            includeList.Add((CharacterData)iv.obj);

        return includeList;
    }

    protected void ClearMultiSelect()
    {
        if (m_ComMultiCharSelect != null)
            m_ComMultiCharSelect.ClearSelect();
    }

    protected virtual void OnMultiSelectFinish()
    {
    }

    protected virtual bool IsCanMultiSelectThisData(CharacterData charData)
    {
        return true;
    }

    void Init(CharFilter filter, CharSort sort)
    {
        m_CharFilter = filter;
        // Filter and sort handlers reach the layout only when the matching dropdown is assigned;
        // without one, the layout keeps whatever handler it had.
        if (m_ComCharFilterDropdown != null)
        {
            //filter初始化
            m_ComCharFilterDropdown.Init(m_CharFilter, RefreshIcons);
            m_CharacterLayout.SetFilterHandler(m_CharFilter);
        }

        m_CharSort = sort;
        if (m_ComCharSortDropdown != null)
        {
            m_ComCharSortDropdown.Init(m_CharSort, RefreshIcons);
            m_CharacterLayout.SetSortHandler(m_CharSort);
        }
    }

    void SelectCharacterIcon(IconView iconView)
    {
        if (onSelectCharacter != null)
            onSelectCharacter((CharacterData)iconView.obj);
    }

    void MultiSelectFinish()
    {
        OnMultiSelectFinish();
    }

    /// <summary>
    /// Bridges onCheckCanInclude to the virtual check, which allows every character in the base
    /// class.
    /// </summary>
    bool MultiSelectCharacterIcon(IconView iconView)
    {
        return IsCanMultiSelectThisData((CharacterData)iconView.obj);
    }

    void OnDestroy()
    {
        // Unity calls this on destroy, so every close of a list clears the new marks through
        // GameData.
        GameData.GetInstance().SetAllCharactersNotNew();
    }
}
