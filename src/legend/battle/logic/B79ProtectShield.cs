/*
 * On creation, sets the receiver's shield to buffRangeValue in the buff's shieldHP, its
 * receiverShieldPoint and both Shield attribute slots, and raises HasProtectedShield; removal
 * clears the flag and zeroes both slots.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// Absorbs damage up to buffRangeValue points.
	/// </summary>
	public class B79ProtectShield : Buff
	{
		public int shieldHP;

		public override void SetTriggerType()
		{
			// Not EveryTurn, so base DoBeforeTurn never applies an HP or MP change.
			triggerType = BuffTriggerType.NoTrigger;
		}

		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			shieldHP = buffRangeValue;
			receiverShieldPoint = shieldHP;
			buffReceiver.cAttribute.HasProtectedShield = true;
			buffReceiver.cAttribute.value[CharAttrType.Shield] = shieldHP;
			buffReceiver.cAttribute.baseValue[CharAttrType.Shield] = shieldHP;
		}

		public override void DoWhenRemoved(CharacterResult cr, ActionResult ar, Turn turn)
		{
			buffReceiver.cAttribute.HasProtectedShield = false;
			buffReceiver.cAttribute.value[CharAttrType.Shield] = 0;
			buffReceiver.cAttribute.baseValue[CharAttrType.Shield] = 0;
		}
	}
}
