namespace legend.battle.logic
{
	public class B58Curse : Buff
	{
	}
}
