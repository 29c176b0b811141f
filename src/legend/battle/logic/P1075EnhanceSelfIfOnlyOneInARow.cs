namespace legend.battle.logic
{
	public class P1075EnhanceSelfIfOnlyOneInARow : Buff
	{
	}
}
