namespace legend.battle.logic
{
	public class P1188SpeedSlowDownAllEnemies : Buff
	{
	}
}
