namespace legend.battle.logic
{
	public class P1017MythicalAnimalsKiller : Buff
	{
	}
}
