namespace legend.battle.logic
{
	public class P1164FireDefence : Buff
	{
	}
}
