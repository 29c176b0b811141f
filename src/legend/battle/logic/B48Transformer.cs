namespace legend.battle.logic
{
	public class B48Transformer : Buff
	{
	}
}
