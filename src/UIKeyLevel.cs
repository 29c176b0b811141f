/*
 * Builds an icon list of key levels, one per row of the level prop table. A click passes the level
 * id to onClickKeyLevel. BuildList has to be called for the list to appear; Start does nothing.
 */
using System.Collections.Generic;
using Libra.Unity;
using Libra.Unity.UI;
using legend.battle.logic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static g.txt.TXTFactory;

public class UIKeyLevel : MonoBehaviour
{
    public Button escBtn;

    [SerializeField]
    private ComIconLayoutGroup m_Layout;

    public OneParamFunc onClickKeyLevel;

    public UnityAction onEscBtn
    {
        set
        {
            escBtn.onClick.AddListener(value);
        }
    }

    void Start()
    {
    }

    void Update()
    {
    }

    public void BuildList()
    {
        // The select handler is wired and set before the icon data and Build, so the built icons
        // report selection to OnKeyLevelItem.
        ComSelectKey select = ComSelect.Build<ComSelectKey>(m_Layout.gameObject, true);
        select.onSelectMail = OnKeyLevelItem;

        m_Layout.SetSelectHandler(select);
        List<IconView> IviList = LegendKeyLevelIcon.Create(GetKeyLevelList());
        m_Layout.SetIconData(IviList);
        m_Layout.Build(true);
    }

    private void OnKeyLevelItem(int levelID)
    {
        // Selection is dropped when no handler is assigned.
        if(onClickKeyLevel!=null)
        {
            onClickKeyLevel(levelID);
        }
    }

    /// <summary>
    /// The id of every row of the level prop table.
    /// </summary>
    private List<int> GetKeyLevelList()
    {
        List<int> levelKeyIDList = new List<int>();
        int levelKeyID = 0;
        foreach(TXTlevelprop keyLevelProp in LevelPropReader.GetInstance().GetTableDic().Values)
        {
            levelKeyID = keyLevelProp.id;
            levelKeyIDList.Add(levelKeyID);
        }
        return levelKeyIDList;       
    }

    public delegate void OneParamFunc(int levelID);
}
