namespace legend.battle.logic
{
	public class B60HPBomb : Buff
	{
	}
}
