namespace legend.battle.logic
{
	public class P1061PassiveDodgeUp : Buff
	{
	}
}
