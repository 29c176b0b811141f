namespace legend.battle.logic
{
	public class B57NoDodge : Buff
	{
	}
}
