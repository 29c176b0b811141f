/*
 * Wraps one skill-table row at a given level and turns it into display data: localized name and
 * description, sprite names, upgrade material template ids, and upgrade odds and cost. Instances
 * come only from CreateSkillData, which reads the row for the exact id and level pair and returns
 * null when there is none. The description is built by filling placeholder tokens in the localized
 * template with values from the row, with buffs rebuilt at this level through CreateBuff, and with
 * condition texts. The static CalUpgrade helpers add up material points or prices, either from a
 * list holding one entry per item or from a dictionary of item to count.
 */
using System;
using System.Collections.Generic;
using legend.battle.logic;
using UnityEngine;
using g.formula;
using static g.txt.TXTFactory;

public class ActiveSkillData : ISkillData
{
    /// <summary>
    /// Private, so every instance comes from CreateSkillData after it has checked that the table
    /// row exists.
    /// </summary>
    private ActiveSkillData(TXTskill txtSkill, int skillLv, ConstantCharacterRare unlockRare, bool isUnlock)
    {
        m_TxtSkill = txtSkill;
        m_SkillLv = skillLv;
        m_IsUnlock = isUnlock;
        m_UnlockRare = unlockRare;
    }

    public int skillId
    {
        get { return m_TxtSkill.id; }
    }

    /// <summary>
    /// Casts the raw table number to AttributeType; every sprite and material switch below is
    /// chosen by this value.
    /// </summary>
    public AttributeType attrilbuteType
    {
        get { return (AttributeType)m_TxtSkill.attrribute; }
    }

    public int lv
    {
        get { return m_SkillLv; }
    }

    public int maxlv
    {
        get { return m_TxtSkill.skill_max; }
    }

    /// <summary>
    /// True only when lv equals skill_max exactly.
    /// </summary>
    public bool isMaxLv
    {
        get { return m_TxtSkill.skill_max == lv; }
    }

    public ConstantCharacterRare unlockRare
    {
        get { return m_UnlockRare;  }
    }

    public string nextLvDesc
    {
        get
        {
            string ret = "";
            if (!isMaxLv)
            {
                // Builds a temporary instance for lv + 1 and reuses its GetSkillDesc, so the
                // preview reads the next level's own table row rather than scaling this one.
                ActiveSkillData nextLvSkillData = CreateSkillData(skillId, lv + 1);
                ret = nextLvSkillData.GetSkillDesc();
            }
            else
            {
                ret = "无";
            }

            return ret;
        }
    }

    /// <summary>
    /// Template id of the first upgrade material for this attribute, or 0 for an attribute not
    /// listed; the second and third materials below use the same mapping with their own ids.
    /// </summary>
    public int upgradeMaterial1TemplateId
    {
        get
        {
            switch (attrilbuteType)
            {
                case legend.battle.logic.AttributeType.Physical:
                    return 17001;
                case legend.battle.logic.AttributeType.Magic:
                    return 17004;
                case legend.battle.logic.AttributeType.Health:
                    return 17007;
                case legend.battle.logic.AttributeType.Buff:
                    return 17010;
                case legend.battle.logic.AttributeType.PhysicalAndMagic:
                    return 17014;
            }

            return 0;
        }
    }

    public int upgradeMaterial2TemplateId
    {
        get
        {
            switch (attrilbuteType)
            {
                case legend.battle.logic.AttributeType.Physical:
                    return 17002;
                case legend.battle.logic.AttributeType.Magic:
                    return 17005;
                case legend.battle.logic.AttributeType.Health:
                    return 17008;
                case legend.battle.logic.AttributeType.Buff:
                    return 17011;
                case legend.battle.logic.AttributeType.PhysicalAndMagic:
                    return 17015;
            }

            return 0;
        }
    }

    public int upgradeMaterial3TemplateId
    {
        get
        {
            switch (attrilbuteType)
            {
                case legend.battle.logic.AttributeType.Physical:
                    return 17003;
                case legend.battle.logic.AttributeType.Magic:
                    return 17006;
                case legend.battle.logic.AttributeType.Health:
                    return 17009;
                case legend.battle.logic.AttributeType.Buff:
                    return 17012;
                case legend.battle.logic.AttributeType.PhysicalAndMagic:
                    return 17016;
            }

            return 0;
        }
    }

    public int upgradeMaterial4TemplateId
    {
        // The fourth material is the same template for every attribute.
        get { return 17013; }
    }

    /// <summary>
    /// 技能的名字
    /// </summary>
    public string GetSkillName()
    {
        return LocalizationManager.GetInstance().GetString(m_TxtSkill.name);
    }

    /// <summary>
    /// 技能的描述
    /// </summary>
    public string GetSkillDesc()
    {
        // The two parts are joined with no separator, so any spacing must come from the localized
        // texts.
        return GetSkillDesc1() + GetSkillDesc2();
    }

    public string GetSkillDesc1()
    {
        // Each token below is replaced only if present, and Replace swaps every occurrence with
        // the value written as a plain integer.
        string skillDesc = LocalizationManager.GetInstance().GetString(m_TxtSkill.description);
        if (skillDesc.Contains("%d1"))
        {
            int value = m_TxtSkill.damage;
            skillDesc = skillDesc.Replace("%d1", string.Empty + value);
        }

        if (skillDesc.Contains("%d2"))
        {
            int value = m_TxtSkill.health_factor;
            skillDesc = skillDesc.Replace("%d2", string.Empty + value);
        }

        // The buff is built only when some %dB1 token appears; the longer %dB1_n tokens contain
        // this prefix, so this outer check catches them too. Range, percent and x values are read
        // after UpgradeBuff has applied this skill level.
        if (skillDesc.Contains("%dB1"))
        {
            Buff buff = CreateBuff(m_TxtSkill.buff_1);
            if (skillDesc.Contains("%dB1_1"))
            {
                int value = buff.buffRangeValue;
                skillDesc = skillDesc.Replace("%dB1_1", string.Empty + value);
            }
            if (skillDesc.Contains("%dB1_2"))
            {
                int value = buff.buffPercentValue;
                skillDesc = skillDesc.Replace("%dB1_2", string.Empty + value);
            }
            if (skillDesc.Contains("%dB1_3"))
            {
                int value = buff.x_value;
                skillDesc = skillDesc.Replace("%dB1_3", string.Empty + value);
            }
        }

        // The second and third buff slots handle only the _1 and _2 tokens.
        if (skillDesc.Contains("%dB2"))
        {
            Buff buff = CreateBuff(m_TxtSkill.buff_2);
            if (skillDesc.Contains("%dB2_1"))
            {
                int value = buff.buffRangeValue;
                skillDesc = skillDesc.Replace("%dB2_1", string.Empty + value);
            }
            if (skillDesc.Contains("%dB2_2"))
            {
                int value = buff.buffPercentValue;
                skillDesc = skillDesc.Replace("%dB2_2", string.Empty + value);
            }
        }

        if (skillDesc.Contains("%dB3"))
        {
            Buff buff = CreateBuff(m_TxtSkill.buff_3);
            if (skillDesc.Contains("%dB3_1"))
            {
                int value = buff.buffRangeValue;
                skillDesc = skillDesc.Replace("%dB3_1", string.Empty + value);
            }
            if (skillDesc.Contains("%dB3_2"))
            {
                int value = buff.buffPercentValue;
                skillDesc = skillDesc.Replace("%dB3_2", string.Empty + value);
            }
        }

        // Condition tokens become the text ConditionReader gives for that buff slot's condition
        // id.
        if (skillDesc.Contains("%dC1"))
        {
            int conditionID = m_TxtSkill.buff_1_condition;
            skillDesc = skillDesc.Replace("%dC1", string.Empty + ConditionReader.GetInstance().GetConditionDesc(conditionID));
        }

        if (skillDesc.Contains("%dC2"))
        {
            int conditionID = m_TxtSkill.buff_2_condition;
            skillDesc = skillDesc.Replace("%dC2", string.Empty + ConditionReader.GetInstance().GetConditionDesc(conditionID));
        }

        if (skillDesc.Contains("%dC3"))
        {
            int conditionID = m_TxtSkill.buff_3_condition;
            skillDesc = skillDesc.Replace("%dC3", string.Empty + ConditionReader.GetInstance().GetConditionDesc(conditionID));
        }

        if (skillDesc.Contains("%dT1"))
        {
            int value = m_TxtSkill.buff_1_turns;
            skillDesc = skillDesc.Replace("%dT1", string.Empty + value);
        }

        if (skillDesc.Contains("%dT2"))
        {
            int value = m_TxtSkill.buff_2_turns;
            skillDesc = skillDesc.Replace("%dT2", string.Empty + value);
        }

        if (skillDesc.Contains("%dT3"))
        {
            int value = m_TxtSkill.buff_3_turns;
            skillDesc = skillDesc.Replace("%dT3", string.Empty + value);
        }

        if (skillDesc.Contains("%dR"))
        {
            // %dR takes times_1; no other token handled here begins with %dR, so its position in
            // the sequence does not matter.
            int value = m_TxtSkill.times_1;
            skillDesc = skillDesc.Replace("%dR", string.Empty + value);
        }

        return skillDesc;
    }

    public string GetSkillDesc2()
    {
        string skillDesc = LocalizationManager.GetInstance().GetString(m_TxtSkill.description2);
        if (skillDesc.Contains("%dB"))
        {
            // Buff tokens in the second template are resolved by BuffReader.ReplaceString rather
            // than by this class.
            skillDesc = legend.battle.logic.BuffReader.GetInstance().ReplaceString(skillDesc);
        }
        return skillDesc;
    }

    /// <summary>
    /// 技能的等级
    /// </summary>
    public int GetSkillLevel()
    {
        return m_SkillLv;
    }

    /// <summary>
    /// 技能的图标
    /// </summary>
    public string GetIconSpriteName()
    {
        // Pads the icon number to at least three digits: icon 7 gives "skill007", icon 1234 gives
        // "skill1234".
        return "skill" + m_TxtSkill.icon.ToString("000");
    }

    /// <summary>
    /// 技能的职业栏
    /// </summary>
    public string GetElementSpriteName()
    {
        // Frame sprite per attribute; an attribute not listed gives an empty string, as
        // GetTypeSpriteName below does too.
        switch (attrilbuteType)
        {
            case legend.battle.logic.AttributeType.Physical:
                return "iconframe_armer";
            case legend.battle.logic.AttributeType.Magic:
                return "iconframe_magic";
            case legend.battle.logic.AttributeType.Health:
                return "iconframe_curer";
            case legend.battle.logic.AttributeType.Buff:
                return "iconframe_priest";
            case legend.battle.logic.AttributeType.PhysicalAndMagic:
                return "iconframe_enchant";
        }
        return string.Empty;
    }

    /// <summary>
    /// 技能的类型栏
    /// </summary>
    public string GetTypeSpriteName()
    {
        switch (attrilbuteType)
        {
            case legend.battle.logic.AttributeType.Physical:
                return "skillicon_action";
            case legend.battle.logic.AttributeType.Magic:
                return "skillicon_magicattack";
            case legend.battle.logic.AttributeType.Health:
                return "skillicon_curer";
            case legend.battle.logic.AttributeType.Buff:
                return "skillicon_priestattack";
            case legend.battle.logic.AttributeType.PhysicalAndMagic:
                return "skillicon_enchantattack";
        }
        return string.Empty;
    }

    /// <summary>
    /// 技能的范围
    /// </summary>
    public string GetRangeSpriteName()
    {
        // Only the five single-letter range codes map to sprites; any other value gives an empty
        // string.
        if (m_TxtSkill.range.Equals("A"))
        {
            return "skillicon_a";
        }
        else if (m_TxtSkill.range.Equals("F"))
        {
            return "skillicon_f";
        }
        else if (m_TxtSkill.range.Equals("L"))
        {
            return "skillicon_l";
        }
        else if (m_TxtSkill.range.Equals("M"))
        {
            return "skillicon_m";
        }
        else if (m_TxtSkill.range.Equals("S"))
        {
            return "skillicon_s";
        }

        return string.Empty;
    }

    public bool isUnlock()
    {
        return m_IsUnlock;
    }

    public string GetUnlockDesc()
    {
        // Always the same localized text, whatever m_IsUnlock or unlockRare hold.
        return LocalizationManager.GetInstance().GetString("${UI_CHA_50}");
    }

    /// <summary>
    /// 判断强化技能的、材料数量是否准备好了
    /// </summary>
    public bool IsTheseMaterialCountEnough(Dictionary<NormalItemData, int> materialDic)
    {
        // Adds up the counts over all entries: {A: 4, B: 2} gives 6, which passes; an empty
        // dictionary gives 0 and fails.
        int count = 0;
        foreach (var vSet in materialDic)
        {
            count += vSet.Value;
        }
        return count >= 6;
    }

    private Buff CreateBuff(int buffId)
    {
        // Reads the buff row and then its buff-type row, creates a Buff of that type through the
        // factory, and copies values from both rows and from the skill row. UpgradeBuff then
        // adjusts the buff for this skill level before it is returned.
        TXTbuff buff = BuffReader.GetInstance().GetTable(buffId);
        TXTbuff_type buffTypeTable = BuffTypeReader.GetInstance().GetTable(buff.buff_type);
        Buff newBuff = BuffFactory.GetInstance().CreateBuff((BuffType)buff.buff_type);
        newBuff.buffID = m_TxtSkill.buff_1;
        newBuff.skillID = skillId;
        newBuff.buffCondition = (BuffCondition)m_TxtSkill.buff_1_condition;
        newBuff.buffRangeValue = buff.range_value;
        newBuff.buffPercentValue = buff.per_value;
        newBuff.effectType = buffTypeTable.effect_type;
        newBuff.buffEffect = buffTypeTable.buff_effect;
        newBuff.duration = m_TxtSkill.buff_1_turns;
        newBuff.buffTarget = (BuffTarget)m_TxtSkill.buff_1_target;
        BuffFactory.GetInstance().UpgradeBuff(buff, newBuff, lv);
        return newBuff;
    }

    /// <summary>
    /// The row for this exact level, so damage, health_factor and the other description values are
    /// specific to that level.
    /// </summary>
    private TXTskill m_TxtSkill;
	private int m_SkillLv;
    private bool m_IsUnlock;
    private ConstantCharacterRare m_UnlockRare;

    /// <summary>
    /// 生成技能的数据
    /// </summary>
    public static ActiveSkillData CreateSkillData(int skillId, int skillLv = 1, ConstantCharacterRare unlockRare = ConstantCharacterRare.Normal, bool isUnlock = true)
    {
        // Returns null when the table has no row for this id at this level, for example one level
        // past the maximum.
        TXTskill txtSkill = SkillReader.GetInstance().GetTable(skillId, skillLv);
        if (txtSkill == null)
        {
            return null;
        }

		return new ActiveSkillData(txtSkill, skillLv, unlockRare, isUnlock);
    }

    public static int CalUpgradeChance(ActiveSkillData skillData, List<NormalItemData> materialList)
    {
        // Points needed to level up from the current level. Example: need 200 and materials worth
        // 150 gives 150 * 100 / 200 = 75. Integer division drops fractions, the result is capped
        // at 100, and a requirement of 0 returns 0 rather than dividing.
        int lvUpPoint = SkillLvUpReader.GetInstance().GetLvUpPoint(skillData.lv);

        int totalPoint = 0;
        foreach (var item in materialList)
        {
            totalPoint += item.skillPoint;
        }

        return lvUpPoint == 0 ? 0 : Mathf.Min((totalPoint * 100 / lvUpPoint), 100);
    }

    public static int CalUpgradeChance(ActiveSkillData skillData, Dictionary<NormalItemData, int> materialDic)
    {
        int lvUpPoint = SkillLvUpReader.GetInstance().GetLvUpPoint(skillData.lv);

        int totalPoint = 0;
        foreach (var vSet in materialDic)
        {
            // Same rule as the list overload, except that each item's points are multiplied by its
            // count.
            totalPoint += vSet.Key.skillPoint * vSet.Value;
        }

        return lvUpPoint == 0 ? 0 : Mathf.Min((totalPoint * 100 / lvUpPoint), 100);
    }

    public static int CalUpgradeMoney(List<NormalItemData> itemList)
    {
        int money = 0;
        foreach (var item in itemList)
        {
            // The list holds one entry per item, so using an item twice means it appears twice.
            money += item.price;
        }
        return money;
    }

    public static int CalUpgradeMoney(Dictionary<NormalItemData, int> materialDic)
    {
        int totalPoint = 0;
        foreach (var vSet in materialDic)
        {
            // Price times count for each entry; an empty dictionary costs 0.
            totalPoint += vSet.Key.price * vSet.Value;
        }
        return totalPoint;
    }
}
