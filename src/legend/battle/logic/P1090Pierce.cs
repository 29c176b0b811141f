namespace legend.battle.logic
{
	public class P1090Pierce : Buff
	{
	}
}
