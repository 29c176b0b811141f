namespace legend.battle.logic
{
	public class P1136ShieldOneMoreTurnAfterNormalAttack : Buff
	{
	}
}
