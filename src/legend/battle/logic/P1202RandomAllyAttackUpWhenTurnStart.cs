namespace legend.battle.logic
{
	public class P1202RandomAllyAttackUpWhenTurnStart : Buff
	{
	}
}
