namespace legend.battle.logic
{
	public class B56CopyDebuffToTheOneBehind : Buff
	{
	}
}
