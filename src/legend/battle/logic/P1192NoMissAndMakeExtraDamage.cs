namespace legend.battle.logic
{
	public class P1192NoMissAndMakeExtraDamage : Buff
	{
	}
}
