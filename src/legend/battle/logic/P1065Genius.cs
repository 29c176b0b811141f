namespace legend.battle.logic
{
	public class P1065Genius : Buff
	{
	}
}
