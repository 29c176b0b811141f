namespace legend.battle.logic
{
	public class P1086EnhanceMaxHPOnLeftAndRight : Buff
	{
	}
}
