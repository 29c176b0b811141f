namespace legend.battle.logic
{
	public class P1100DamageMoreWhenTargetHPIsFull : Buff
	{
	}
}
