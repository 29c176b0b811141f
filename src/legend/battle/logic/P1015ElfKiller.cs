namespace legend.battle.logic
{
	public class P1015ElfKiller : Buff
	{
	}
}
