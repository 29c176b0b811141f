namespace legend.battle.logic
{
	public class P1014HumanKiller : Buff
	{
	}
}
