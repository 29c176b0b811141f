/*
 * Raises its owner's damage by buffRangeValue percent against a target that has not yet moved this
 * turn.
 */
namespace legend.battle.logic
{
	public class P1156DamageMoreOnEnemyNotMovedYet : Buff
	{
		public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (!battleManager.GetCharacter(attrTheOther.posID).movedThisTurn)
			{
				PassiveRules.AddDamage(attrWhoHasBuff, buffRangeValue);
			}
		}
	}
}
