namespace legend.battle.logic
{
	public class P1039NoElementalRestriction : Buff
	{
	}
}
