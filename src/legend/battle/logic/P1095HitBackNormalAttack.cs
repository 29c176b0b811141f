namespace legend.battle.logic
{
	public class P1095HitBackNormalAttack : Buff
	{
	}
}
