namespace legend.battle.logic
{
	public class P1173EarthAlliesCriticalUp : Buff
	{
	}
}
