namespace legend.battle.logic
{
	public class P1049ReboundTheLongRangeDamage : Buff
	{
	}
}
