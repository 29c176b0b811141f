namespace legend.battle.logic
{
	public class P1070AttackUpWhenBeAttacked : Buff
	{
	}
}
