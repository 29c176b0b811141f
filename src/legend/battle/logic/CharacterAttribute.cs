using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using g.formula;
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	/// <summary>
	/// A fighter's numbers: baseValue from the tables (character growth by level through the
	/// character_attr formula plus the worn equipment's bonuses, or the enemy row as it stands),
	/// value = baseValue plus what buffs change, rebuilt by ClearChange and the buffs.
	/// </summary>
	public class CharacterAttribute
	{
		public CharAttrValues value = new CharAttrValues();
		public CharAttrValues baseValue = new CharAttrValues();
		public int HP;
		public int MP;
		public CharacterElement Element;
		public bool IsAtFirstRow;
		public int posID;
		public AttackAttributeStruct aaData = new AttackAttributeStruct();
		public int BaseBaseMaxHP;
		public Dictionary<BuffType, Dictionary<int, BuffSignData>> buffSignDataHash = new Dictionary<BuffType, Dictionary<int, BuffSignData>>();
		public List<int> equipmentSkills = new List<int>();
		public List<int> soulStoneSkills = new List<int>();
		public bool NoDodge;
		public bool CanSeeThrough;
		public bool HasStrongShield;
		public bool HasProtectedShield;
		public bool NormalAttackOnly;
		public bool CostExtraMP;

		public CharacterAttribute(CharacterTableType type, int cType, int enemyId, int lv, int pos, PCharacter pCharacter, CharacterOwnership ownership)
		{
			posID = pos;
			TXTcharacter ct = CharacterReader.GetInstance().GetTable(cType);
			if (type == CharacterTableType.Enemy)
			{
				TXTenemy et = EnemyReader.GetInstance().GetTable(enemyId);
				SetBase(ct, et.hp, et.str, et.def, et.inte, et.res);
			}
			else
			{
				int plus = PlusAttr(ct, pCharacter == null ? 0 : pCharacter.plus);
				TXTitem eq = GetEquipmentTable(pCharacter) ?? new TXTitem();
				SetBase(ct, Grow(ct.hp, ct.hp_grow, plus, lv) + eq.enc_hp, Grow(ct.str, ct.str_grow, plus, lv) + eq.enc_str, Grow(ct.def, ct.def_grow, plus, lv) + eq.enc_def, Grow(ct.inte, ct.inte_grow, plus, lv) + eq.enc_int, Grow(ct.res, ct.res_grow, plus, lv) + eq.enc_res);
			}
		}

		/// <summary>
		/// The row of the equipment the hero wears: the player's item that the record names, or null.
		/// </summary>
		public static TXTitem GetEquipmentTable(PCharacter pCharacter)
		{
			if (pCharacter == null || pCharacter.equipment1 == 0 || GameData.GetInstance().Player == null || GameData.GetInstance().Player.items == null)
			{
				return null;
			}
			PItem item = GameData.GetInstance().Player.items.Find(i => i != null && i.id == pCharacter.equipment1);
			return item == null ? null : ItemReader.GetInstance().GetTable(item.itemId);
		}

		/// <summary>
		/// The per cent that awakening adds to the growth stats: the awakening row's column for the
		/// hero's awaken type (types past 5 use column 5).
		/// </summary>
		private static int PlusAttr(TXTcharacter ct, int plus)
		{
			TXTcharacter_awaken row = CharacterAwakenReader.GetInstance().GetTable(plus);
			if (row == null)
			{
				return 0;
			}
			int[] columns = { row.awaken_attr_0, row.awaken_attr_1, row.awaken_attr_2, row.awaken_attr_3, row.awaken_attr_4, row.awaken_attr_5 };
			return columns[System.Math.Min(System.Math.Max(ct.awaken_type, 0), 5)];
		}

		/// <summary>
		/// Challenge mode: the level stats scaled so that the five core stats sum to the standard
		/// battle point, moved by randomValue per mille.
		/// </summary>
		public CharacterAttribute(int charId, int randomValue, int standardBattlePoint, CharacterTableType type, int pos, PCharacter pCharacter)
			: this(CharacterTableType.Character, charId, 0, pCharacter.lv, pos, pCharacter, CharacterOwnership.Self)
		{
			int sum = baseValue[CharAttrType.Strength] + baseValue[CharAttrType.Defence] + baseValue[CharAttrType.Intelligent] + baseValue[CharAttrType.Resistence] + baseValue[CharAttrType.Speed];
			fix64 scale = (fix64)standardBattlePoint * (fix64)(1000 + randomValue) / (fix64)1000 / (fix64)sum;
			CharAttrType[] scaled = { CharAttrType.MaxHP, CharAttrType.Strength, CharAttrType.Defence, CharAttrType.Intelligent, CharAttrType.Resistence, CharAttrType.Speed };
			foreach (CharAttrType t in scaled)
			{
				baseValue[t] = (int)((fix64)baseValue[t] * scale);
			}
			BaseBaseMaxHP = baseValue[CharAttrType.MaxHP];
			HP = BaseBaseMaxHP;
			ClearChange();
		}

		private static int Grow(int baseStat, int grow, int plus, int lv)
		{
			return GFormula.runIntFormula(ConstantData.Frm_CharacterAttr, new int[] { baseStat, grow, plus, lv });
		}

		private void SetBase(TXTcharacter ct, int hp, int str, int def, int inte, int res)
		{
			baseValue[CharAttrType.MaxHP] = hp;
			baseValue[CharAttrType.Strength] = str;
			baseValue[CharAttrType.Defence] = def;
			baseValue[CharAttrType.Intelligent] = inte;
			baseValue[CharAttrType.Resistence] = res;
			baseValue[CharAttrType.Speed] = ct.speed;
			baseValue[CharAttrType.MaxMP] = ct.mp;
			baseValue[CharAttrType.EnergyOnStart] = ct.mp_start;
			baseValue[CharAttrType.MPRecovery] = ct.mp_recovery;
			baseValue[CharAttrType.CriticalRateLevel] = ct.crit;
			baseValue[CharAttrType.AccuracyLevel] = ct.accuracy;
			baseValue[CharAttrType.DodgeLevel] = ct.dodge;
			baseValue[CharAttrType.RecoveryFactor] = 100;
			Element = (CharacterElement)ct.element;
			BaseBaseMaxHP = hp;
			HP = hp;
			ClearChange();
			MP = value[CharAttrType.EnergyOnStart];
		}

		/// <summary>
		/// Drops every buff change: the values go back to the base values.
		/// </summary>
		public void ClearChange()
		{
			value.CopyFrom(baseValue);
		}
	}
}
