namespace legend.battle.logic
{
	public class P1077DamageUpWhenTargetIsWeaker : Buff
	{
	}
}
