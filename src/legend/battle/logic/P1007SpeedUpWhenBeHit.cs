namespace legend.battle.logic
{
	public class P1007SpeedUpWhenBeHit : Buff
	{
	}
}
