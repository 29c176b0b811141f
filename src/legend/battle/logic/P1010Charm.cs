namespace legend.battle.logic
{
	public class P1010Charm : Buff
	{
	}
}
