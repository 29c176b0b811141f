namespace legend.battle.logic
{
	public class P1060Criticals : Buff
	{
	}
}
