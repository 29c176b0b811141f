namespace legend.battle.logic
{
	public class P1002ChaseAttack : Buff
	{
	}
}
