namespace legend.battle.logic
{
	public class P1079PosionThemAllWhenBeKilled : Buff
	{
	}
}
