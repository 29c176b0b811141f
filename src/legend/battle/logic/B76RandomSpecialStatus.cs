namespace legend.battle.logic
{
	public class B76RandomSpecialStatus : Buff
	{
	}
}
