namespace legend.battle.logic
{
	public class B47AttackNow : Buff
	{
	}
}
