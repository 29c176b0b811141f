/*
 * Opens the character list screen over one of three sources: every character from GameData, a
 * caller-supplied list, or PCharacter records wrapped for battle formation. For formation, the
 * clicked id is stored in BattleOriginalInfo and reset to -1 on destroy. Callers assign the
 * selection and exit delegates before creation, because OnCreate copies them into the view only
 * once. Refreshing is deferred through a coroutine run on LegendRoot.
 */
using UnityEngine;
using legend;
using Libra.Unity;
using Libra.Unity.UI;
using System.Collections.Generic;

using com.tellaren.legend.net.protocol;
using g.txt;
using legend.net.protocol.logic.request;

public class LogicCharacterList : LIBUnityUIObj<UICharacterList>
{
    public UIBaseCharacterList.SelectCharacter onSelectCharacter;
    public UICharacterList.ExitUI onEixtFormation;
    public UICharacterList.ExitUI onEscEvents;
    /// <summary>
    /// List handed to the view on each refresh; a null list leaves the view unrefreshed.
    /// </summary>
    List<CharacterData> m_NeedShowCharacters;

    public LogicCharacterList()
    {
        m_NeedShowCharacters = GameData.GetInstance().GetCharacterList();
    }

    //for characters to choose sell || not_include_formation and sell || not_include_formation - decompose
    public LogicCharacterList(List<CharacterData> charDataList)
    {
        m_NeedShowCharacters = charDataList;
    }

    //for battle formation - for prepare battle numMax
    public LogicCharacterList(List<PCharacter> chars, int clickedId = -1)
    {
        m_NeedShowCharacters = new List<CharacterData>();
        foreach (PCharacter pchar in chars)
            m_NeedShowCharacters.Add(new CharacterData(pchar));

        // Shared state read outside this object while the list is open; OnDestroy puts back -1.
        BattleOriginalInfo.GetInstance().ChangingCharacterID = clickedId;
    }

    public void RefreshData()
    {
        LegendRoot.GetInstance().StartCoroutine(RefreshUI());
    }

    protected override void OnCreate()
    {
        base.OnCreate();

        SetPrefab("UI/Character/UICharacterList");
        // The optional callback runs before Finish, so callers react while the screen still
        // exists.
        UIScript.onTapEsc = delegate ()
        {
            if (onEscEvents != null)
                onEscEvents();

            Finish();
        };
        UIScript.onSelectCharacter = onSelectCharacter;
        UIScript.onExitFormation = onEixtFormation;
        RefreshData();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        BattleOriginalInfo.GetInstance().ChangingCharacterID = -1;
    }

    IEnumerator<int> RefreshUI()
    {
        // Waits one frame before passing the list to the view.
        yield return 0;

        if (m_NeedShowCharacters != null)
            UIScript.Refresh(m_NeedShowCharacters);
    }

    public void ShowExitFormationBtn()
    {
        UIScript.ShowExitFormationBtn();
    }

}
