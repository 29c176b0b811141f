namespace legend.battle.logic
{
	public class P1116RecoverMPWhenAllyBeKilled : Buff
	{
	}
}
