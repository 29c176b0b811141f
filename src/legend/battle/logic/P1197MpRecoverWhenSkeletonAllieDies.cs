namespace legend.battle.logic
{
	public class P1197MpRecoverWhenSkeletonAllieDies : Buff
	{
	}
}
