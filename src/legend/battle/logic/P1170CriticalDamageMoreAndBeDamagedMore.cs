namespace legend.battle.logic
{
	public class P1170CriticalDamageMoreAndBeDamagedMore : Buff
	{
	}
}
