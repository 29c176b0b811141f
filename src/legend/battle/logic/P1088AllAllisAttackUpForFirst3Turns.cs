namespace legend.battle.logic
{
	public class P1088AllAllisAttackUpForFirst3Turns : Buff
	{
	}
}
