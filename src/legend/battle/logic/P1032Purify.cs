namespace legend.battle.logic
{
	public class P1032Purify : Buff
	{
	}
}
