namespace legend.battle.logic
{
	public class P1196SummonSkeletonWhenAlliesDead : Buff
	{
	}
}
