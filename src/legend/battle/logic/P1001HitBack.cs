namespace legend.battle.logic
{
	public class P1001HitBack : Buff
	{
	}
}
