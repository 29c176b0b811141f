namespace legend.battle.logic
{
	public class P1026MPRecovery : Buff
	{
	}
}
