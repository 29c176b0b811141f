namespace legend.battle.logic
{
	public class B81ReturnMP : Buff
	{
	}
}
