namespace legend.battle.logic
{
	public class P1048AttackDefenceUpWhenAliesDie : Buff
	{
	}
}
