namespace legend.battle.logic
{
	public class P1108ClearDebuffBeforeAction : Buff
	{
	}
}
