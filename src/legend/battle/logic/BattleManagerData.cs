/*
 * Holds a LevelID; each BattleManager creates one when it is built.
 */
namespace legend.battle.logic
{
	public class BattleManagerData
	{
		public int LevelID;
	}
}
