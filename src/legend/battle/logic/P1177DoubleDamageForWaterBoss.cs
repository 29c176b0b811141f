namespace legend.battle.logic
{
	public class P1177DoubleDamageForWaterBoss : Buff
	{
	}
}
