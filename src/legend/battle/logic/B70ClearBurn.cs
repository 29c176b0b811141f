namespace legend.battle.logic
{
	public class B70ClearBurn : Buff
	{
	}
}
