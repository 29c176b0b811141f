namespace legend.battle.logic
{
	public class P1041AnotherAttack : Buff
	{
	}
}
