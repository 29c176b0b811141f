namespace legend.battle.logic
{
	public class P1211ColdEnemyWhenAttack : Buff
	{
	}
}
