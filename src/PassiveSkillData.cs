/*
 * Wraps one passive-skill table row for display: localized name, a description with table values
 * filled in, and whether the skill's slot on a character is unlocked. Instances come only from the
 * two CreateSkillData overloads, which return null when the id has no row. Unlock depends on the
 * slot index and on the character's plus level compared with formula thresholds, while level and
 * sprite names are fixed values.
 */
using System;
using legend.battle.logic;
using UnityEngine;
using static g.txt.TXTFactory;
using g.formula;

using legend.battle;

public class PassiveSkillData : ISkillData
{
    /// <summary>
    /// indexSkill is the slot that isUnlock and GetUnlockDesc handle for values 1 to 3, and
    /// characterPlus is the level compared with the unlock thresholds.
    /// </summary>
    private PassiveSkillData(TXTpassivity txtPassivity, int indexSkill, int characterPlus)
    {
        m_TxtPassivity = txtPassivity;
        m_IndexSkill = indexSkill;
        m_CharacterPlus = characterPlus;
	}

    /// <summary>
    /// Defaults to slot 1, which isUnlock always reports as unlocked.
    /// </summary>
    private PassiveSkillData(TXTpassivity txtPassivity)
    {
        m_TxtPassivity = txtPassivity;
        m_IndexSkill = 1;
        m_CharacterPlus = 0;
    }

    public int skillId
    {
        get { return m_TxtPassivity.id; }
    }

    /// <summary>
    /// 技能的名字
    /// </summary>
    public string GetSkillName()
    {
        return LocalizationManager.GetInstance().GetString(m_TxtPassivity.name);
    }

    /// <summary>
    /// 技能的描述
    /// </summary>
    public string GetSkillDesc()
    {
        string skillDesc = LocalizationManager.GetInstance().GetString(m_TxtPassivity.description);
        if (skillDesc.Contains("%dX"))
        {
            var value = m_TxtPassivity.x;
            skillDesc = skillDesc.Replace("%dX", string.Empty + value);
        }
        
        if (skillDesc.Contains("%dY"))
        {
            var value = m_TxtPassivity.y;
            skillDesc = skillDesc.Replace("%dY", string.Empty + value);
        }
        
        if (skillDesc.Contains("%dZ"))
        {
            var value = m_TxtPassivity.z;
            skillDesc = skillDesc.Replace("%dZ", string.Empty + value);
        }

        // %dRH must be replaced before %dR; otherwise the %dR step would match the start of %dRH
        // and leave a stray H after the rate value.
        if (skillDesc.Contains("%dRH"))
        {
            var value = m_TxtPassivity.rate_hero;
            skillDesc = skillDesc.Replace("%dRH", string.Empty + value);
        }

        if (skillDesc.Contains("%dR"))
        {
            var value = m_TxtPassivity.rate;
            skillDesc = skillDesc.Replace("%dR", string.Empty + value);
        }
        
        if (skillDesc.Contains("%dT"))
        {
            var value = m_TxtPassivity.turns;
            skillDesc = skillDesc.Replace("%dT", string.Empty + value);
        }

        // Remaining buff tokens are resolved by BuffReader.ReplaceString.
        if (skillDesc.Contains("%dB"))
        {
            skillDesc = legend.battle.logic.BuffReader.GetInstance().ReplaceString(skillDesc);
        }
        return skillDesc;
    }

    /// <summary>
    /// 技能的等级
    /// </summary>
    public int GetSkillLevel()
    {
        return 1;
    }

    /// <summary>
    /// 技能的图标
    /// </summary>
    public string GetIconSpriteName()
    {
        return string.Empty;
    }

    /// <summary>
    /// 技能的职业栏
    /// </summary>
    public string GetElementSpriteName()
    {
        return string.Empty;
    }

    /// <summary>
    /// 技能的类型栏
    /// </summary>
    public string GetTypeSpriteName()
    {
        return string.Empty;
    }

    /// <summary>
    /// 技能的范围
    /// </summary>
    public string GetRangeSpriteName()
    {
        return string.Empty;
    }

    public bool isUnlock()
    {
        bool result = false;

        // Slot 1 is always unlocked, slots 2 and 3 need the plus level to reach their formula
        // threshold, and any other index counts as locked.
        switch (m_IndexSkill)
        {
            case 1:
                result = true;
                break;
            case 2:
                result = m_CharacterPlus >= GFormula.runIntFormula(ConstantData.Frm_Second_P_Skill_Unlock_Plus_Lv);
                break;
            case 3:
                result = m_CharacterPlus >= GFormula.runIntFormula(ConstantData.Frm_Third_P_Skill_Unlock_Plus_Lv);
                break;
        }

        return result;
    }

    public string GetUnlockDesc()
    {
        string result = string.Empty;

        // Slots 2 and 3 pass their threshold into the localized template; slot 1 and any other
        // index give an empty string.
        switch (m_IndexSkill)
        {
            case 1:
                break;
            case 2:
                result = LocalizationManager.GetInstance().GetString("${UI_CHA_38}", GFormula.runIntFormula(ConstantData.Frm_Second_P_Skill_Unlock_Plus_Lv));
                break;
            case 3:
                result = LocalizationManager.GetInstance().GetString("${UI_CHA_38}", GFormula.runIntFormula(ConstantData.Frm_Third_P_Skill_Unlock_Plus_Lv));
                break;
        }
        return result;
    }

    private TXTpassivity m_TxtPassivity;
    private int m_IndexSkill;
    private int m_CharacterPlus;

    public static PassiveSkillData CreateSkillData(int skillId, int indexSkill, int characterPlus)
    { 
        TXTpassivity txtPassivity = PassivityReader.GetInstance().GetTable(skillId);
        if (txtPassivity == null)
        {
            return null;
        }
        return new PassiveSkillData(txtPassivity, indexSkill, characterPlus);
    }

    public static PassiveSkillData CreateSkillData(int skillId)
    {
        TXTpassivity txtPassivity = PassivityReader.GetInstance().GetTable(skillId);
        if (txtPassivity == null)
        {
            return null;
        }
        return new PassiveSkillData(txtPassivity);
    }
}
