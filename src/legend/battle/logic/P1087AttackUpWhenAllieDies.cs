namespace legend.battle.logic
{
	public class P1087AttackUpWhenAllieDies : Buff
	{
	}
}
