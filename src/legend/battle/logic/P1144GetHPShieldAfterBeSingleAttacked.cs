/*
 * When its owner is hit by a single-target action, gives it a protect shield worth the passive's
 * amount of its current max HP.
 */
namespace legend.battle.logic
{
	public class P1144GetHPShieldAfterBeSingleAttacked : Buff
	{
		public override void DoWhenBeHit(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (PassiveHelper.IsSingleTarget(ar))
			{
				PassiveHelper.Give(this, BuffType.ProtectShield, buffReceiver, PassiveHelper.Amount(buffReceiver.cAttribute.value[CharAttrType.MaxHP], this), cr, ar, turn);
			}
		}
	}
}
