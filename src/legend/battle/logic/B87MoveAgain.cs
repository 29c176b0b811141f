namespace legend.battle.logic
{
	public class B87MoveAgain : Buff
	{
	}
}
