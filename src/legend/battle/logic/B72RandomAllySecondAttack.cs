namespace legend.battle.logic
{
	public class B72RandomAllySecondAttack : Buff
	{
	}
}
