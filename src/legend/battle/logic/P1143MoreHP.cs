namespace legend.battle.logic
{
	public class P1143MoreHP : Buff
	{
	}
}
