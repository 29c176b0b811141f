namespace legend.battle.logic
{
	public class P1040TheSniper : Buff
	{
	}
}
