namespace legend.battle.logic
{
	public class P1184LifeLink : Buff
	{
	}
}
