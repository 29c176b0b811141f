namespace legend.battle.logic
{
	public class P1206MoveAgainWhenElementRestrain : Buff
	{
	}
}
