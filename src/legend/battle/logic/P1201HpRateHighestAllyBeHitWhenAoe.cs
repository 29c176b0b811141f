namespace legend.battle.logic
{
	public class P1201HpRateHighestAllyBeHitWhenAoe : Buff
	{
	}
}
