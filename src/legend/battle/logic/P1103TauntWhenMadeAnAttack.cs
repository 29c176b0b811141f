namespace legend.battle.logic
{
	public class P1103TauntWhenMadeAnAttack : Buff
	{
	}
}
