namespace legend.battle.logic
{
	public class P1191DodgeUpAndMakeDamageWhenDodge : Buff
	{
	}
}
