namespace legend.battle.logic
{
	public class P1053FireBody : Buff
	{
	}
}
