namespace legend.battle.logic
{
	public class P1198AttackUpWhenExistSkeletonAllies : Buff
	{
	}
}
