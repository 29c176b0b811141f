namespace legend.battle.logic
{
	public class P1023Fury : Buff
	{
	}
}
