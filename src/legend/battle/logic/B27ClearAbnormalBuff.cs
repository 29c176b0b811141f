/*
 * On creation, strips all abnormal buffs from the receiver with no count limit, reporting only if
 * any were removed.
 */
namespace legend.battle.logic
{
	public class B27ClearAbnormalBuff : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (RemoveReceiverBuffs(b => b.isAbnormalBuff(), int.MaxValue, cr, ar, turn) > 0)
			{
				CreateAndSendSimpleDoBuffResult(ar, turn, cr);
			}
		}
	}
}
