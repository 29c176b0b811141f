namespace legend.battle.logic
{
	public class P1056AirBody : Buff
	{
	}
}
