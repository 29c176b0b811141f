namespace legend.battle.logic
{
	public class P1034PosionTheAttacker : Buff
	{
	}
}
