namespace legend.battle.logic
{
	public class P1033WipoffBuff : Buff
	{
	}
}
