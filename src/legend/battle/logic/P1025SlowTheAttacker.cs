namespace legend.battle.logic
{
	public class P1025SlowTheAttacker : Buff
	{
	}
}
