namespace legend.battle.logic
{
	public class P1105RecoverMPWhenMadeNormalAttack : Buff
	{
	}
}
