namespace legend.battle.logic
{
	public class P1094ImmunePhysicalAttack : Buff
	{
	}
}
