namespace legend.battle.logic
{
	public class P1182AllDownResistenceWhenDies : Buff
	{
	}
}
