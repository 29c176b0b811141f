namespace legend.battle.logic
{
	public class B62DamageSecondShot : Buff
	{
	}
}
