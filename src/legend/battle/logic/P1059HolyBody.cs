namespace legend.battle.logic
{
	public class P1059HolyBody : Buff
	{
	}
}
