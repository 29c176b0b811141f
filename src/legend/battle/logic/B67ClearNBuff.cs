namespace legend.battle.logic
{
	public class B67ClearNBuff : Buff
	{
	}
}
