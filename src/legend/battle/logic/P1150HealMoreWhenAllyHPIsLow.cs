namespace legend.battle.logic
{
	public class P1150HealMoreWhenAllyHPIsLow : Buff
	{
	}
}
