namespace legend.battle.logic
{
	public class P1003AttackUpByTurnUp : Buff
	{
	}
}
