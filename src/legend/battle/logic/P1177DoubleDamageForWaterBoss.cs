/*
 * Doubles its owner's damage by multiplication, not by a percentage, when the target is a fiend
 * boss of the water element.
 */
namespace legend.battle.logic
{
	public class P1177DoubleDamageForWaterBoss : Buff
	{
		public override void DoDamageAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			Character target = battleManager.GetCharacter(attrTheOther.posID);
			if (target.IsFiendBoss() && attrTheOther.Element == CharacterElement.WATER)
			{
				attrWhoHasBuff.aaData.damage *= (fix64)2;
			}
		}
	}
}
