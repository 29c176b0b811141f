namespace legend.battle.logic
{
	public class P1122DamageUpByTurnFromSameRowAlly : Buff
	{
	}
}
