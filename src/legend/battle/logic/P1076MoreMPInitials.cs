namespace legend.battle.logic
{
	public class P1076MoreMPInitials : Buff
	{
	}
}
