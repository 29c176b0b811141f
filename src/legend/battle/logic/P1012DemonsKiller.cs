namespace legend.battle.logic
{
	public class P1012DemonsKiller : Buff
	{
	}
}
