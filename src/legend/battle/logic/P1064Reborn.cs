namespace legend.battle.logic
{
	public class P1064Reborn : Buff
	{
	}
}
