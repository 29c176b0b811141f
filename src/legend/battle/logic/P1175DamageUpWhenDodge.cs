namespace legend.battle.logic
{
	public class P1175DamageUpWhenDodge : Buff
	{
	}
}
