namespace legend.battle.logic
{
	public class P1051AttackDefenceUpWhenInDebuff : Buff
	{
	}
}
