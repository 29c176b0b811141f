/*
 * Gives four named levels the fixed numeric values 61 through 64.
 */
namespace legend.battle.logic
{
	public enum BattleLogicType
	{
		PANDORA_DEBUFF_L1 = 61,
		PANDORA_DEBUFF_L2 = 62,
		PANDORA_DEBUFF_L3 = 63,
		PANDORA_DEBUFF_L4 = 64
	}
}
