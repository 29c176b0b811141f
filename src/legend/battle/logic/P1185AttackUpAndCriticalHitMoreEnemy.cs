namespace legend.battle.logic
{
	public class P1185AttackUpAndCriticalHitMoreEnemy : Buff
	{
	}
}
