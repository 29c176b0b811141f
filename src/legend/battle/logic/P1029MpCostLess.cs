namespace legend.battle.logic
{
	public class P1029MpCostLess : Buff
	{
	}
}
