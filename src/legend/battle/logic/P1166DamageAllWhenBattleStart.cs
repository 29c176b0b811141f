namespace legend.battle.logic
{
	public class P1166DamageAllWhenBattleStart : Buff
	{
	}
}
