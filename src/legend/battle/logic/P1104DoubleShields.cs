namespace legend.battle.logic
{
	public class P1104DoubleShields : Buff
	{
	}
}
