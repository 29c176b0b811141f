/*
 * Named character ids: None is 0, and only a few ids are listed.
 */
namespace legend.battle.logic
{
	public enum CharacterType
	{
		None = 0,
		Fatguy1 = 901,
		Fatguy6 = 906,
		Gold4 = 910,
		Experience4 = 911,
		FiendLord1 = 5001,
		FiendLord4 = 5004,
		FiendSummon = 5005
	}
}
