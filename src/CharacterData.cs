using System;
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using g.formula;
using legend.battle.logic;
using static g.txt.TXTFactory;

/// <summary>
/// A hero as the screens show it: its PCharacter record, its table row and the numbers derived from
/// both (stats at its level and awakening, skills, awakening costs).
/// </summary>
public class CharacterData
{
	private static readonly string[] s_PlusMoneyFormulas =
	{
		ConstantData.Frm_AwakenType_1_Plus_Money,
		ConstantData.Frm_AwakenType_2_Plus_Money,
		ConstantData.Frm_AwakenType_3_Plus_Money,
		ConstantData.Frm_AwakenType_4_Plus_Money,
		ConstantData.Frm_AwakenType_5_Plus_Money
	};

	private PCharacter m_PCharacter;
	private CharacterOwnership m_Ownership;
	private TXTcharacter m_Table;

	public bool locked;

	public int maxhp;
	public int str;
	public int def;
	public int inte;
	public int res;
	public int speed;
	public int selfMaxhp;
	public int selfStr;
	public int selfDef;
	public int selfInt;
	public int selfRes;

	public ActiveSkillData activeSkill1;
	public ActiveSkillData activeSkill2;
	public ActiveSkillData activeSkill3;
	public PassiveSkillData passiveSkill1;
	public PassiveSkillData passiveSkill2;
	public PassiveSkillData passiveSkill3;

	public CharacterData(PCharacter pCharacter) : this(pCharacter, CharacterOwnership.Self)
	{
	}

	public CharacterData(PCharacter pCharacter, CharacterOwnership ownership)
	{
		m_PCharacter = pCharacter;
		m_Ownership = ownership;
		UpdateAtrribute(0);
	}

	/// <summary>
	/// A hero nobody owns yet (a reward or a preview): a record of that table id at that level.
	/// </summary>
	public CharacterData(int characterId, int lv, CharacterOwnership ownership) : this(NewPCharacter(characterId, lv), ownership)
	{
	}

	private static PCharacter NewPCharacter(int characterId, int lv)
	{
		PCharacter p = new PCharacter();
		p.characterId = characterId;
		p.lv = lv;
		p.exp = 0;
		p.plus = 0;
		return p;
	}

	public PCharacter PCharacter
	{
		get { return m_PCharacter; }
	}

	public int id
	{
		get { return m_PCharacter.id; }
	}

	public int characterId
	{
		get { return m_PCharacter.characterId; }
	}

	public int lv
	{
		get { return m_PCharacter.lv; }
	}

	public int exp
	{
		get { return m_PCharacter.exp; }
	}

	public int plus
	{
		get { return m_PCharacter.plus; }
	}

	public int rare
	{
		get { return m_Table.rare; }
	}

	public int group
	{
		get { return m_Table.group; }
	}

	public int type
	{
		get { return m_Table.type; }
	}

	public string formationCharacterFrameSpriteName
	{
		get { return "formation_frame_" + rare; }
	}

	public string formationCharacterSpriteName
	{
		get { return "formation_character_" + characterId; }
	}

	/// <summary>
	/// The hero's element, by name.
	/// </summary>
	public string raceTxt
	{
		get { return LocalizationManager.GetInstance().GetString("${UI_CHA_ELEMENT_" + m_Table.element + "}"); }
	}

	public string raceSpriteName
	{
		get { return "element_" + m_Table.element; }
	}

	public string atkTypeTxt
	{
		get { return LocalizationManager.GetInstance().GetString("${UI_CHA_TYPE_" + type + "}"); }
	}

	public string atkTypeSpriteName
	{
		get { return "type_" + type; }
	}

	public string abilityTypeSpriteNameLargeSize
	{
		get { return "type_" + type + "_large"; }
	}

	public string name
	{
		get { return LocalizationManager.GetInstance().GetString(m_Table.name); }
	}

	public bool isNew
	{
		get { return GameData.GetInstance().IsNewCharacter(id); }
	}

	/// <summary>
	/// The level cap, raised by the last awakening.
	/// </summary>
	public int maxLv
	{
		get { return MaxLv(m_Table, plus); }
	}

	public bool isMaxLv
	{
		get { return lv >= maxLv; }
	}

	/// <summary>
	/// Exp needed from this level to the next.
	/// </summary>
	public int nextLvExp
	{
		get { return GFormula.runIntFormula(ConstantData.Frm_Character_Exp, lv); }
	}

	/// <summary>
	/// The five core stats added up, as the challenge mode measures a hero.
	/// </summary>
	public int battlePoint
	{
		get { return str + def + inte + res + speed; }
	}

	/// <summary>
	/// Awakening goes as far as the awakening table has rows.
	/// </summary>
	public bool isMaxPlus
	{
		get { return plus >= CharacterAwakenReader.GetInstance().TableDic.Count; }
	}

	/// <summary>
	/// Shards of this hero spent on the next awakening.
	/// </summary>
	public int GetPlusCardCount()
	{
		return GFormula.runIntFormula(ConstantData.Frm_Plus_Card, plus);
	}

	/// <summary>
	/// Awaken stones spent on the next awakening: as many as the hero's awaken type says.
	/// </summary>
	public int GetPlusStoneCost()
	{
		return m_Table.awaken_type;
	}

	/// <summary>
	/// Gold spent on the next awakening, by the formula of the hero's awaken type (type 0 uses type 1's).
	/// </summary>
	public int plusMoney
	{
		get { return GFormula.runIntFormula(s_PlusMoneyFormulas[Math.Max(m_Table.awaken_type, 1) - 1], plus); }
	}

	/// <summary>
	/// The item template of this hero's shards.
	/// </summary>
	public int piecesItemId
	{
		get { return m_Table.resolve_item_id; }
	}

	/// <summary>
	/// Recomputes the stats and skills from the record, after the server or a tutorial changed it.
	/// The hero's own stats come from the tables at its level and awakening; the worn equipment adds
	/// its bonuses on top.
	/// </summary>
	public void UpdateAtrribute(int pos)
	{
		m_Table = CharacterReader.GetInstance().GetTable(characterId);
		CharacterAttribute attr = new CharacterAttribute(CharacterTableType.Character, characterId, 0, lv, pos, m_PCharacter, m_Ownership);
		maxhp = attr.baseValue[CharAttrType.MaxHP];
		str = attr.baseValue[CharAttrType.Strength];
		def = attr.baseValue[CharAttrType.Defence];
		inte = attr.baseValue[CharAttrType.Intelligent];
		res = attr.baseValue[CharAttrType.Resistence];
		speed = attr.baseValue[CharAttrType.Speed];
		selfMaxhp = maxhp;
		selfStr = str;
		selfDef = def;
		selfInt = inte;
		selfRes = res;
		TXTitem equipment = CharacterAttribute.GetEquipmentTable(m_PCharacter);
		if (equipment != null)
		{
			selfMaxhp -= equipment.enc_hp;
			selfStr -= equipment.enc_str;
			selfDef -= equipment.enc_def;
			selfInt -= equipment.enc_int;
			selfRes -= equipment.enc_res;
		}
		activeSkill1 = ActiveSkill(m_Table.skill_1, m_PCharacter.skill1Lv);
		activeSkill2 = ActiveSkill(m_Table.skill_2, m_PCharacter.skill2Lv);
		activeSkill3 = ActiveSkill(m_Table.skill_3, m_PCharacter.skill3Lv);
		passiveSkill1 = PassiveSkill(m_Table.p_skill_1, 1);
		passiveSkill2 = PassiveSkill(m_Table.p_skill_2, 2);
		passiveSkill3 = PassiveSkill(m_Table.p_skill_3, 3);
	}

	private static ActiveSkillData ActiveSkill(int skillId, int skillLv)
	{
		return skillId == 0 ? null : ActiveSkillData.CreateSkillData(skillId, Math.Max(skillLv, 1));
	}

	private PassiveSkillData PassiveSkill(int skillId, int index)
	{
		return skillId == 0 ? null : PassiveSkillData.CreateSkillData(skillId, index, plus);
	}

	/// <summary>
	/// The active skill in slot 1 to 3, as the record's skill levels count them.
	/// </summary>
	public ActiveSkillData GetActiveSkill(int slot)
	{
		switch (slot)
		{
			case 1:
				return activeSkill1;
			case 2:
				return activeSkill2;
			case 3:
				return activeSkill3;
		}
		return null;
	}

	private static int MaxLv(TXTcharacter table, int plus)
	{
		return table.maxlv + GFormula.runIntFormula(ConstantData.Frm_Plus_Character_Max_Lv_Up, plus);
	}

	/// <summary>
	/// A copy with its own record, so changing one leaves the other as it was.
	/// </summary>
	public static CharacterData Copy(CharacterData charData)
	{
		PCharacter p = new PCharacter();
		p.copyfrom(charData.PCharacter);
		return new CharacterData(p, charData.m_Ownership);
	}

	/// <summary>
	/// The hero as it will be after one more awakening.
	/// </summary>
	public static CharacterData GetNextPlusCharacter(CharacterData charData)
	{
		CharacterData next = Copy(charData);
		if (!charData.isMaxPlus)
		{
			next.PCharacter.plus = (sbyte)(charData.plus + 1);
			next.UpdateAtrribute(0);
		}
		return next;
	}

	/// <summary>
	/// Exp that feeding these items gives: each item's character exp times its count.
	/// </summary>
	public static int CalUpgradeExp(List<BaseTxtItemData> list)
	{
		int exp = 0;
		foreach (BaseTxtItemData item in list)
		{
			exp += ItemReader.GetInstance().GetTable(item.itemid).character_exp * item.GetCount();
		}
		return exp;
	}

	/// <summary>
	/// Gold that feeding these items costs: each item's effect gold times its count.
	/// </summary>
	public static int CalUpgradeMoney(List<BaseTxtItemData> list)
	{
		int money = 0;
		foreach (BaseTxtItemData item in list)
		{
			money += ItemReader.GetInstance().GetTable(item.itemid).effect_gold * item.GetCount();
		}
		return money;
	}

	public static CharacterData UpgradeNewCharacter(CharacterData charData, List<BaseTxtItemData> list)
	{
		return UpgradeNewCharacter(charData, CalUpgradeExp(list));
	}

	/// <summary>
	/// A copy of the hero with addExp gained: each level's exp (character_exp of the level) is spent
	/// in turn; at the level cap the exp stops at 0.
	/// </summary>
	public static CharacterData UpgradeNewCharacter(CharacterData charData, int addExp)
	{
		CharacterData next = Copy(charData);
		PCharacter p = next.PCharacter;
		LevelUp(p, addExp, MaxLv(next.m_Table, p.plus));
		next.UpdateAtrribute(0);
		return next;
	}

	/// <summary>
	/// Adds exp to the record and turns whole levels of it into levels, up to maxLv.
	/// </summary>
	public static void LevelUp(PCharacter p, int addExp, int maxLv)
	{
		int exp = p.exp + addExp;
		int level = p.lv;
		while (level < maxLv && exp >= GFormula.runIntFormula(ConstantData.Frm_Character_Exp, level))
		{
			exp -= GFormula.runIntFormula(ConstantData.Frm_Character_Exp, level);
			++level;
		}
		p.lv = level;
		p.exp = level >= maxLv ? 0 : exp;
	}

	public static int MaxLv(PCharacter p)
	{
		return MaxLv(CharacterReader.GetInstance().GetTable(p.characterId), p.plus);
	}

	/// <summary>
	/// Puts the piece on the hero through the server (reply 1018).
	/// </summary>
	public static void DoWearEquipment(CharacterData charData, EquipmentData equipment)
	{
		Libra.Unity.NetworkManager.GetHandler().SendRequest(new WearEquipmentRequest(charData, equipment));
	}
}
