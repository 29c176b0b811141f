namespace legend.battle.logic
{
	public class P1022Steal : Buff
	{
	}
}
