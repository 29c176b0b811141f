namespace legend.battle.logic
{
	public class B82BiteSelf : Buff
	{
	}
}
