namespace legend.battle.logic
{
	public class P1176DamageMoreOnWhoHpHigh : Buff
	{
	}
}
