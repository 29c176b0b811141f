namespace legend.battle.logic
{
	public class P1171FireAlliesDamageMore : Buff
	{
	}
}
