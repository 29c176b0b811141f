namespace legend.battle.logic
{
	public class P1078DamageUpWhenTargetIsStronger : Buff
	{
	}
}
