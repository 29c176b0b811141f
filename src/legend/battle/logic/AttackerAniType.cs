/*
 * Attacker animation states; StandBy, value 0, is the only one declared.
 */
namespace legend.battle.logic
{
	public enum AttackerAniType
	{
		StandBy = 0
	}
}
