namespace legend.battle.logic
{
	public class P1018FirstHand : Buff
	{
	}
}
