namespace legend.battle.logic
{
	public class P1210ColdImmune : Buff
	{
	}
}
