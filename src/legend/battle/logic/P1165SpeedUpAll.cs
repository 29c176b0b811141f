namespace legend.battle.logic
{
	public class P1165SpeedUpAll : Buff
	{
	}
}
