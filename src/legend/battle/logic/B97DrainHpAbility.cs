namespace legend.battle.logic
{
	public class B97DrainHpAbility : Buff
	{
	}
}
