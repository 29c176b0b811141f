namespace legend.battle.logic
{
	public class P1047AttackDefenceUpWhenKillsSomeone : Buff
	{
	}
}
