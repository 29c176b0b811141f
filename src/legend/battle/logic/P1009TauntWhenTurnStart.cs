namespace legend.battle.logic
{
	public class P1009TauntWhenTurnStart : Buff
	{
	}
}
