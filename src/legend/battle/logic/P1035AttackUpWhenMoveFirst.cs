namespace legend.battle.logic
{
	public class P1035AttackUpWhenMoveFirst : Buff
	{
	}
}
