namespace legend.battle.logic
{
	public class P1005CriticalUpBySpeedHigherThanTarget : Buff
	{
	}
}
