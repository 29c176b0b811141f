namespace legend.battle.logic
{
	public class P1089AttackUpForFirst3Turns : Buff
	{
	}
}
