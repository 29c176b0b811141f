namespace legend.battle.logic
{
	public class P1179RaiseFellowsEverySixTurn : Buff
	{
	}
}
