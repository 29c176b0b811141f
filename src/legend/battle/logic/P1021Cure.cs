namespace legend.battle.logic
{
	public class P1021Cure : Buff
	{
	}
}
