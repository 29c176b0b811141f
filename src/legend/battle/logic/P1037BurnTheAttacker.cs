namespace legend.battle.logic
{
	public class P1037BurnTheAttacker : Buff
	{
	}
}
