/*
 * Pop-up for a successful skill level-up that hands the skill and its old and new levels to the
 * view and closes on esc.
 */
using UnityEngine;
using legend;
using Libra.Unity;
using Libra.Unity.UI;

using com.tellaren.legend.net.protocol;

public class LogicCharacterSkillLevelUpFinish : LIBUnityUIObj<UICharacterSkillLevelUpFinish>
{
    ISkillData m_SkillData;
    /// <summary>
    /// The levels come from the caller and are not read from m_SkillData, so the view shows exactly
    /// what was passed.
    /// </summary>
    int m_PrevLv;
    int m_NextLv;

    public LogicCharacterSkillLevelUpFinish(ISkillData skillData, int prevLv, int nextLv)
    {
        m_SkillData = skillData;
        m_PrevLv = prevLv;
        m_NextLv = nextLv;
    }

    protected override void OnCreate()
    {
        base.OnCreate();

        SetPrefab("UI/Character/UICharacterSkillLevelUpFinish");
        UIScript.onTapEsc = Finish;

        UIScript.Refresh(m_SkillData, m_PrevLv, m_NextLv);
    }

    protected override bool GetPop()
    {
        return true;
    }
}
