namespace legend.battle.logic
{
	public class P1091EnhanceMaxHPWhenInFirstRow : Buff
	{
	}
}
