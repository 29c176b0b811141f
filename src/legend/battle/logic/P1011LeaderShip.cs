namespace legend.battle.logic
{
	public class P1011LeaderShip : Buff
	{
	}
}
