/*
 * Says whether a buff came from an active skill or a passive one.
 */
namespace legend.battle.logic
{
	public enum BuffGeneratorType
	{
		SkillGenerate = 0,
		PassiveSkillGenerate = 1
	}
}
