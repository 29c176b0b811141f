namespace legend.battle.logic
{
	public class P1107WeakenHealAfterAttack : Buff
	{
	}
}
