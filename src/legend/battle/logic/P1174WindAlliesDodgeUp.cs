namespace legend.battle.logic
{
	public class P1174WindAlliesDodgeUp : Buff
	{
	}
}
