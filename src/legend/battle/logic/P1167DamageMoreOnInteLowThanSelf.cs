namespace legend.battle.logic
{
	public class P1167DamageMoreOnInteLowThanSelf : Buff
	{
	}
}
