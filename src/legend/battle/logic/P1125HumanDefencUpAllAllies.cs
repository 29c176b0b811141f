namespace legend.battle.logic
{
	public class P1125HumanDefencUpAllAllies : Buff
	{
	}
}
