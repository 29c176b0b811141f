namespace legend.battle.logic
{
	public class P1066DeEnemiesByTurnUp : Buff
	{
	}
}
