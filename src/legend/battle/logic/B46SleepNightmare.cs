namespace legend.battle.logic
{
	public class B46SleepNightmare : Buff
	{
	}
}
