namespace legend.battle.logic
{
	public class P1080PassiveAttackUp : Buff
	{
	}
}
