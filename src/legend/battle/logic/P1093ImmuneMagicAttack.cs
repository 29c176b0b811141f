namespace legend.battle.logic
{
	public class P1093ImmuneMagicAttack : Buff
	{
	}
}
