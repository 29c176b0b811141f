namespace legend.battle.logic
{
	public class B38Sleep : Buff
	{
	}
}
