namespace legend.battle.logic
{
	public class P1148DamageMoreOnWhoIsBurning : Buff
	{
	}
}
