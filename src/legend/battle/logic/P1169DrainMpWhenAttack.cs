namespace legend.battle.logic
{
	public class P1169DrainMpWhenAttack : Buff
	{
	}
}
