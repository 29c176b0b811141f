namespace legend.battle.logic
{
	public class B43RecoverHPAfterAction : Buff
	{
	}
}
