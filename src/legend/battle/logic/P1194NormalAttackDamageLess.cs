namespace legend.battle.logic
{
	public class P1194NormalAttackDamageLess : Buff
	{
	}
}
