namespace legend.battle.logic
{
	public class P1160DamageMoreOnSleepings : Buff
	{
	}
}
