namespace legend.battle.logic
{
	public class B59NormalAttackOnly : Buff
	{
	}
}
