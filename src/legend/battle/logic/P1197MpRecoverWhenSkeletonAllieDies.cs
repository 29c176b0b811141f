/*
 * When an ally whose character-table group is Skeleton dies, a living owner recovers
 * buffRangeValue MP and shows the amount recovered.
 */
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class P1197MpRecoverWhenSkeletonAllieDies : Buff
	{
		public override void DoWhenAlliesBeKilled(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (!buffReceiver.IsDead && CharacterReader.GetInstance().GetTable((int)whoIsAttacked.cType).group == (int)GroupType.Skeleton)
			{
				int mp = buffReceiver.RecoverMP(buffRangeValue);
				PassiveHelper.Show(this, buffReceiver, mp, "+", cr, ar, turn);
			}
		}
	}
}
