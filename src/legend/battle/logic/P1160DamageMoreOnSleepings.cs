/*
 * Raises its owner's damage by buffRangeValue percent against a target carrying either sleep type.
 */
namespace legend.battle.logic
{
	public class P1160DamageMoreOnSleepings : Buff
	{
		public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			Character target = battleManager.GetCharacter(attrTheOther.posID);
			// Sleep and SleepNightmare are separate buff types, so both are checked.
			if (target.HasBuff(BuffType.Sleep) || target.HasBuff(BuffType.SleepNightmare))
			{
				PassiveRules.AddDamage(attrWhoHasBuff, buffRangeValue);
			}
		}
	}
}
