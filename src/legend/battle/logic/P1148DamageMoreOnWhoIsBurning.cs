/*
 * Raises its owner's damage by buffRangeValue percent when the target, looked up by its position,
 * carries a Burn buff.
 */
namespace legend.battle.logic
{
	public class P1148DamageMoreOnWhoIsBurning : Buff
	{
		public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (battleManager.GetCharacter(attrTheOther.posID).HasBuff(BuffType.Burn))
			{
				PassiveRules.AddDamage(attrWhoHasBuff, buffRangeValue);
			}
		}
	}
}
