namespace legend.battle.logic
{
	public class B27ClearAbnormalBuff : Buff
	{
	}
}
