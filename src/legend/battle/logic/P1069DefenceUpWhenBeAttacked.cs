namespace legend.battle.logic
{
	public class P1069DefenceUpWhenBeAttacked : Buff
	{
	}
}
