namespace legend.battle.logic
{
	public class B64BeDamagedAfterActionBaseOnSpeed : Buff
	{
	}
}
