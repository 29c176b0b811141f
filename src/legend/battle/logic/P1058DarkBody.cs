namespace legend.battle.logic
{
	public class P1058DarkBody : Buff
	{
	}
}
