namespace legend.battle.logic
{
	public class P1054WaterBody : Buff
	{
	}
}
