namespace legend.battle.logic
{
	public class B71SpeedToZero : Buff
	{
	}
}
