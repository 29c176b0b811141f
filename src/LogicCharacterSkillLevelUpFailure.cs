/*
 * Pop-up for a failed skill level-up that passes the skill data to its view, closes on esc and
 * reports true from GetPop.
 */
using UnityEngine;
using legend;
using Libra.Unity;
using Libra.Unity.UI;

using com.tellaren.legend.net.protocol;

public class LogicCharacterSkillLevelUpFailure : LIBUnityUIObj<UICharacterSkillLevelUpFailure>
{
    ISkillData m_SkillData;

    public LogicCharacterSkillLevelUpFailure(ISkillData skillData)
    {
        m_SkillData = skillData;
    }

    protected override void OnCreate()
    {
        base.OnCreate();

        SetPrefab("UI/Character/UICharacterSkillLevelUpFailure");
        UIScript.onTapEsc = Finish;

        UIScript.Refresh(m_SkillData);
    }

    protected override bool GetPop()
    {
        return true;
    }
}
