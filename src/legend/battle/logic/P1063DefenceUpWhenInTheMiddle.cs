namespace legend.battle.logic
{
	public class P1063DefenceUpWhenInTheMiddle : Buff
	{
	}
}
