namespace legend.battle.logic
{
	public class P1031Horrible : Buff
	{
	}
}
