namespace legend.battle.logic
{
	public class P1183DrainDefenceAndAttackUp : Buff
	{
	}
}
