namespace legend.battle.logic
{
	public class P1006DamageAcceptDownBySpeedLowerThanAttacker : Buff
	{
	}
}
