namespace legend.battle.logic
{
	public class P1181EnhanceWaterAllies : Buff
	{
	}
}
