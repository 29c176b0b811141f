namespace legend.battle.logic
{
	public class P1013DeityKiller : Buff
	{
	}
}
