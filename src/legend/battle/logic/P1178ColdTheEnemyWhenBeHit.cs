namespace legend.battle.logic
{
	public class P1178ColdTheEnemyWhenBeHit : Buff
	{
	}
}
