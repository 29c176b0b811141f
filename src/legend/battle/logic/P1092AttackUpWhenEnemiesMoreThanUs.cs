namespace legend.battle.logic
{
	public class P1092AttackUpWhenEnemiesMoreThanUs : Buff
	{
	}
}
