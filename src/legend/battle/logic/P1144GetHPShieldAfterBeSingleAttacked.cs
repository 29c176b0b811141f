namespace legend.battle.logic
{
	public class P1144GetHPShieldAfterBeSingleAttacked : Buff
	{
	}
}
