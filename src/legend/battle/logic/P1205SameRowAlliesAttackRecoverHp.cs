namespace legend.battle.logic
{
	public class P1205SameRowAlliesAttackRecoverHp : Buff
	{
	}
}
