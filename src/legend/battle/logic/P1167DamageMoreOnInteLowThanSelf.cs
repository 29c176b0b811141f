/*
 * Raises its owner's damage by buffRangeValue percent when the target's intelligence is strictly
 * lower; equal intelligence gives nothing.
 */
namespace legend.battle.logic
{
	public class P1167DamageMoreOnInteLowThanSelf : Buff
	{
		public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (attrTheOther.value[CharAttrType.Intelligent] < attrWhoHasBuff.value[CharAttrType.Intelligent])
			{
				PassiveRules.AddDamage(attrWhoHasBuff, buffRangeValue);
			}
		}
	}
}
