/*
 * Turns table rows into battle objects. CreateSkill reads the skill row for an id and level, picks
 * the Skill subclass by its target type, fills in the id, level and row, and initializes the
 * skill. It then builds a Buff for each of the row's three buff slots, from the buff table (type,
 * values, rate) and the skill row (condition, turns, target), before calling InitBuff. Both
 * passive makers build their buff the same way from the passivity row and differ only in the rate
 * column they copy.
 */
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	/// <summary>
	/// Makes a battle's skills (the selector class of each target type, with the skill's buffs at
	/// its level) and its passives.
	/// </summary>
	public class SkillManager
	{
		private BattleManager m_BattleManager;

		public SkillManager(BattleManager bm)
		{
			m_BattleManager = bm;
		}

		public BattleManager GetBattleManager()
		{
			return m_BattleManager;
		}

		/// <summary>
		/// Target type values outside this list, EnemySingle among them, fall back to
		/// EnemySingleSelect; casting an int to the enum does not reject unknown numbers.
		/// </summary>
		private static Skill NewSkill(TargetChooseType type)
		{
			switch (type)
			{
				case TargetChooseType.EnemyAll:
					return new EnemyAllSelect();
				case TargetChooseType.EnemyRandomSingle:
					return new EnemyRandomSingleSelect();
				case TargetChooseType.EnemyRandomSingleInFrontRow:
					return new EnemyRandomSingleInFrontRowSelect();
				case TargetChooseType.EnemyRandomSingleInBackRow:
					return new EnemyRandomSingleInBackRowSelect();
				case TargetChooseType.EnemyRandomTwo:
					return new EnemyRandomTwo();
				case TargetChooseType.EnemyRandomThree:
					return new EnemyRandomThree();
				case TargetChooseType.EnemyRandomColumn:
					return new EnemyRandomColumnSelect();
				case TargetChooseType.EnemySelectOneRandomOne:
					return new EnemySelectOneRandomOne();
				case TargetChooseType.EnemySingleAnotherAttackLowestHPAfterKill:
					return new EnemySingleAnotherAttackLowestHpAfterKill();
				case TargetChooseType.Self:
					return new RoleSelf();
				case TargetChooseType.AlliesSingle:
					return new AlliesSingleSelect();
				case TargetChooseType.AlliesAll:
					return new AlliesAllSelect();
				case TargetChooseType.AlliesFrontRow:
					return new AlliesFrontRowSelect();
				case TargetChooseType.AlliesBackRow:
					return new AlliesBackRowSelect();
				case TargetChooseType.AlliesAnyRow:
					return new AlliesAnyRowSelect();
				case TargetChooseType.AlliesAnyColumn:
					return new AlliesAnyColumnSelect();
				case TargetChooseType.AlliesSingleWithOutSelf:
					return new AlliesSingleWithOutSelfSelect();
				case TargetChooseType.AlliesSameRow:
					return new AlliesSameRowSelect();
				case TargetChooseType.TheLowestHPAlly:
					return new LowestHpAllySelect();
				default:
					return new EnemySingleSelect();
			}
		}

		public Skill CreateSkill(SkillID sID, int lv)
		{
			// The skill id and level must have a row: GetTable gives null otherwise, and the row's
			// target type is read right after.
			TXTskill table = SkillReader.GetInstance().GetTable((int)sID, lv);
			Skill skill = NewSkill((TargetChooseType)table.target_type);
			skill.sID = sID;
			skill.lv = lv;
			skill.skillTable = table;
			skill.Init(m_BattleManager);
			// AddSkillBuff skips a slot whose buff id is 0; InitBuff runs only once all three
			// slots are handled.
			AddSkillBuff(skill, table.buff_1, table.buff_1_condition, table.buff_1_turns, table.buff_1_target);
			AddSkillBuff(skill, table.buff_2, table.buff_2_condition, table.buff_2_turns, table.buff_2_target);
			AddSkillBuff(skill, table.buff_3, table.buff_3_condition, table.buff_3_turns, table.buff_3_target);
			skill.InitBuff();
			return skill;
		}

		private void AddSkillBuff(Skill skill, int buffId, int condition, int turns, int target)
		{
			if (buffId == 0)
			{
				return;
			}
			TXTbuff table = BuffReader.GetInstance().GetTable(buffId);
			Buff b = BuffFactory.GetInstance().CreateBuff((BuffType)table.buff_type);
			b.buffID = buffId;
			b.skillID = (int)skill.sID;
			b.buffCondition = (BuffCondition)condition;
			b.buffRangeValue = table.range_value;
			b.buffPercentValue = table.per_value;
			b.x_value = table.x_value;
			b.y = table.y;
			b.rate = table.rate;
			// Both turns and duration start at this slot's turns from the skill row; unlike
			// CreatePassive, isPermernent is left as CreateBuff made it.
			b.turns = turns;
			b.duration = turns;
			b.buffTarget = (BuffTarget)target;
			b.buffTip = table.name;
			// Called after every table value is copied, so any value that UpgradeBuff changes for
			// the skill's level is not overwritten by those copies.
			BuffFactory.GetInstance().UpgradeBuff(table, b, skill.lv);
			b.SetTriggerType();
			skill.AddBuff(b);
		}

		/// <summary>
		/// A passive from the passivity table: it never runs out and acts at rate percent (0:
		/// always).
		/// </summary>
		public Buff CreatePassiveSkill(int id)
		{
			TXTpassivity table = PassivityReader.GetInstance().GetTable(id);
			Buff b = CreatePassive(table);
			b.rate = table.rate;
			return b;
		}

		/// <summary>
		/// A soul-stone passive: as a passive, with the rate that the row gives heroes.
		/// </summary>
		public Buff CreateSoulStonePassiveSkill(int id)
		{
			TXTpassivity table = PassivityReader.GetInstance().GetTable(id);
			Buff b = CreatePassive(table);
			b.rate = table.rate_hero;
			return b;
		}

		private static Buff CreatePassive(TXTpassivity table)
		{
			Buff b = BuffFactory.GetInstance().CreateBuff((BuffType)table.buff_type);
			b.buffID = table.id;
			b.skillID = table.id;
			// The passive itself never runs out, but its turns are passed on: PassiveHelper.Give
			// gives handed-out buffs these turns, and no end when turns is 0 or less.
			b.turns = table.turns;
			// x becomes the range value and z the percent, so PassiveHelper.Amount adds the z
			// percentage of a maximum to x.
			b.buffRangeValue = table.x;
			b.y = table.y;
			b.buffPercentValue = table.z;
			b.buffTip = table.name;
			b.buffTarget = BuffTarget.Self;
			// PassiveRules.Clear skips permanent buffs, so it leaves passives in place.
			b.isPermernent = true;
			b.buffGeneratorType = BuffGeneratorType.PassiveSkillGenerate;
			b.SetTriggerType();
			return b;
		}
	}
}
