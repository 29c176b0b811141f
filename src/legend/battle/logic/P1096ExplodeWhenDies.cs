namespace legend.battle.logic
{
	public class P1096ExplodeWhenDies : Buff
	{
	}
}
