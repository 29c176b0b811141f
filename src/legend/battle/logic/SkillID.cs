/*
 * Skill IDs that the code names directly; None is 0.
 */
namespace legend.battle.logic
{
	public enum SkillID
	{
		None = 0,
		TransformGod = 9001,
		自爆ID = 9002
	}
}
