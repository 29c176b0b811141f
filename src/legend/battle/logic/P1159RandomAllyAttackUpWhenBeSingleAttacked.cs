namespace legend.battle.logic
{
	public class P1159RandomAllyAttackUpWhenBeSingleAttacked : Buff
	{
	}
}
