namespace legend.battle.logic
{
	public class P1036AttackUpWhenMoveLast : Buff
	{
	}
}
