namespace legend.battle.logic
{
	public class P1046Flying : Buff
	{
	}
}
