namespace legend.battle.logic
{
	public class P1030SnakeHair : Buff
	{
	}
}
