namespace legend.battle.logic
{
	public class B75CostExtraMP : Buff
	{
	}
}
