namespace legend.battle.logic
{
	public class P1082PassiveSpeedUp : Buff
	{
	}
}
