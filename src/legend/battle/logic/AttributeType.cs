/*
 * Numbers attack kinds from 1; PhysicalAndMagic is 7.
 */
namespace legend.battle.logic
{
	public enum AttributeType
	{
		Physical = 1,
		Magic = 2,
		Health = 3,
		Buff = 4,
		PhysicalAdd = 5,
		MagicAdd = 6,
		PhysicalAndMagic = 7
	}
}
