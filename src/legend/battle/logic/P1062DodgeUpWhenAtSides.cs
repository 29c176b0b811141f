namespace legend.battle.logic
{
	public class P1062DodgeUpWhenAtSides : Buff
	{
	}
}
