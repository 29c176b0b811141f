namespace legend.battle.logic
{
	public class P1204RandomAllyRecoverMpWhenTurnStart : Buff
	{
	}
}
