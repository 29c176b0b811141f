namespace legend.battle.logic
{
	public class B44RecoverMPAfterAction : Buff
	{
	}
}
