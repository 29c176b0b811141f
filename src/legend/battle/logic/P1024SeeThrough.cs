namespace legend.battle.logic
{
	public class P1024SeeThrough : Buff
	{
	}
}
