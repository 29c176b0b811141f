/*
 * Raises its owner's damage by buffRangeValue percent when the target, looked up by its position,
 * carries any abnormal status.
 */
namespace legend.battle.logic
{
	public class P1110DamageMoreOnAbnormals : Buff
	{
		public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (battleManager.GetCharacter(attrTheOther.posID).HasAbnormalBuff())
			{
				PassiveRules.AddDamage(attrWhoHasBuff, buffRangeValue);
			}
		}
	}
}
