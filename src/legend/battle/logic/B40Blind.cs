namespace legend.battle.logic
{
	public class B40Blind : Buff
	{
	}
}
