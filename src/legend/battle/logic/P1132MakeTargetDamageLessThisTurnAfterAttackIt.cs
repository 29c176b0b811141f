namespace legend.battle.logic
{
	public class P1132MakeTargetDamageLessThisTurnAfterAttackIt : Buff
	{
	}
}
