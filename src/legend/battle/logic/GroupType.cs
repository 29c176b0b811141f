/*
 * Group kinds numbered from 1; no member has the value 0.
 */
namespace legend.battle.logic
{
	public enum GroupType
	{
		FireTrial = 1,
		WaterTrial = 2,
		SoilTrial = 3,
		WindTrial = 4,
		LightTrial = 5,
		DarkTrial = 6,
		Experience = 7,
		Gold = 8,
		Skill = 9,
		Equipment = 10,
		Skeleton = 11
	}
}
