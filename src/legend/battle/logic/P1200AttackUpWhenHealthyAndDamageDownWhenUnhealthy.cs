namespace legend.battle.logic
{
	public class P1200AttackUpWhenHealthyAndDamageDownWhenUnhealthy : Buff
	{
	}
}
