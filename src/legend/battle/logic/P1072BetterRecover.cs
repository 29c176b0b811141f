namespace legend.battle.logic
{
	public class P1072BetterRecover : Buff
	{
	}
}
