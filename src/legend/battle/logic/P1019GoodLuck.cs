namespace legend.battle.logic
{
	public class P1019GoodLuck : Buff
	{
	}
}
