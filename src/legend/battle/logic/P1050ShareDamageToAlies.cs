namespace legend.battle.logic
{
	public class P1050ShareDamageToAlies : Buff
	{
	}
}
