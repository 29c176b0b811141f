namespace legend.battle.logic
{
	public class P1156DamageMoreOnEnemyNotMovedYet : Buff
	{
	}
}
