namespace legend.battle.logic
{
	public class P1121MagicDamageLessOnSameRowAlly : Buff
	{
	}
}
