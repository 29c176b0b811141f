namespace legend.battle.logic
{
	public class P1044DieTogether : Buff
	{
	}
}
