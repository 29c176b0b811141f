/*
 * Pop-up shown after awakening that hands the before and after character data to its view and
 * closes on esc.
 */
using UnityEngine;
using legend;
using Libra.Unity;
using Libra.Unity.UI;

using com.tellaren.legend.net.protocol;

public class LogicCharacterPlusUpFinish : LIBUnityUIObj<UICharacterPlusUpFinish>
{
    /// <summary>
    /// Snapshot from before awakening; m_NextCharacter is the live object that LogicCharacterPlusUp
    /// has already updated.
    /// </summary>
    CharacterData m_PrevCharacter;
    CharacterData m_NextCharacter;

    public LogicCharacterPlusUpFinish(CharacterData prev, CharacterData next)
    {
        m_PrevCharacter = prev;
        m_NextCharacter = next;
    }

    protected override void OnCreate()
    {
        base.OnCreate();

        SetPrefab("UI/Character/UICharacterPlusUpFinish");
        UIScript.onTapEsc = Finish;

        UIScript.Refresh(m_PrevCharacter, m_NextCharacter);
    }

    protected override bool GetPop()
    {
        return true;
    }
}
