namespace legend.battle.logic
{
	public class P1155GetHealedMore : Buff
	{
	}
}
