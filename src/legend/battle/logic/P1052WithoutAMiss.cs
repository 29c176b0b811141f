namespace legend.battle.logic
{
	public class P1052WithoutAMiss : Buff
	{
	}
}
