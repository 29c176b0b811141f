namespace legend.battle.logic
{
	public class P1203RandomAllyDefenceAndResistanceUpWhenTurnStart : Buff
	{
	}
}
