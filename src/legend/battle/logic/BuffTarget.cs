/*
 * Who a buff lands on. Values start at 1, so a field left at the default of 0 matches no member.
 */
namespace legend.battle.logic
{
	public enum BuffTarget
	{
		Self = 1,
		SelectedTarget = 2,
		CriticalHitTarget = 3,
		HitTarget = 4,
		MinHpAlly = 5,
		MinMpAlly = 6,
		MinHpAllyAndNoStone = 7,
		AllAlliesWolf = 8,
		NeighborOfSelectedTarget = 9,
		AlliesAll = 10,
		EnemyRandomInBackRow = 11,
		EnemyBehind = 12,
		AllAlliesSkeleton = 13
	}
}
