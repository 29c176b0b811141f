namespace legend.battle.logic
{
	public class P1085DrainHPWhenDoNormalAttack : Buff
	{
	}
}
