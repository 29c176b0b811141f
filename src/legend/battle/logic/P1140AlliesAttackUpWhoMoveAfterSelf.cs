namespace legend.battle.logic
{
	public class P1140AlliesAttackUpWhoMoveAfterSelf : Buff
	{
	}
}
