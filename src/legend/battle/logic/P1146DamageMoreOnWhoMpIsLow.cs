namespace legend.battle.logic
{
	public class P1146DamageMoreOnWhoMpIsLow : Buff
	{
	}
}
