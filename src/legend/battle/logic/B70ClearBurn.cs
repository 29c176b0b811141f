/*
 * Removes every non-permanent Burn buff on the receiver, with no count limit, and shows one result
 * if any were removed.
 */
namespace legend.battle.logic
{
	public class B70ClearBurn : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (RemoveReceiverBuffs(b => b.buffType == BuffType.Burn, int.MaxValue, cr, ar, turn) > 0)
			{
				CreateAndSendSimpleDoBuffResult(ar, turn, cr);
			}
		}
	}
}
