namespace legend.battle.logic
{
	public class P1190OneMoreActionWhenMadeAKill : Buff
	{
	}
}
