/*
 * The target_type values of the skill table, numbered from 1; SkillManager.NewSkill maps each to a
 * Skill subclass, and EnemySingle, 0 or any unlisted value gets EnemySingleSelect.
 */
namespace legend.battle.logic
{
	public enum TargetChooseType
	{
		EnemySingle = 1,
		EnemyAll = 2,
		EnemyRandomSingle = 3,
		EnemyRandomSingleInFrontRow = 4,
		EnemyRandomSingleInBackRow = 5,
		EnemyRandomTwo = 6,
		EnemyRandomThree = 7,
		EnemyRandomColumn = 8,
		EnemySelectOneRandomOne = 9,
		EnemySingleAnotherAttackLowestHPAfterKill = 10,
		Self = 11,
		AlliesSingle = 12,
		AlliesAll = 13,
		AlliesFrontRow = 14,
		AlliesBackRow = 15,
		AlliesAnyRow = 16,
		AlliesAnyColumn = 17,
		AlliesSingleWithOutSelf = 18,
		AlliesSameRow = 19,
		TheLowestHPAlly = 20
	}
}
