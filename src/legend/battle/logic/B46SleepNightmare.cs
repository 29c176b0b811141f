namespace legend.battle.logic
{
	/// <summary>
	/// A sleep that hurts at every turn start (its type row) until a hit wakes it.
	/// </summary>
	public class B46SleepNightmare : B38Sleep
	{
	}
}
