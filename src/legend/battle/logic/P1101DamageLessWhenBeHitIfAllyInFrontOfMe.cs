/*
 * While a living character stands in front of the holder, each hit on it has buffRangeValue
 * subtracted through AddDamage.
 */
namespace legend.battle.logic
{
	public class P1101DamageLessWhenBeHitIfAllyInFrontOfMe : Buff
	{
		public override void DoDamageAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr, Turn turn)
		{
			Character front = buffReceiver.GetCharacterInFrontOf();
			// With an empty or dead front slot, no cut applies.
			if (front != null && !front.IsDead)
			{
				PassiveRules.AddDamage(attrTheOther, -buffRangeValue);
			}
		}
	}
}
