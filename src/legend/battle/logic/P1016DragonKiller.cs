namespace legend.battle.logic
{
	public class P1016DragonKiller : Buff
	{
	}
}
