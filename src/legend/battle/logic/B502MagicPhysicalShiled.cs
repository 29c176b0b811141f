/*
 * Lowers physical and magic damage on the buff's holder by a share of the attack's base damage;
 * other attack types pass through unchanged.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// Physical and magic hits on the receiver lose buffPercentValue percent.
	/// </summary>
	public class B502MagicPhysicalShiled : Buff
	{
		public override void DoDamageAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr, Turn turn)
		{
			AttributeType type = attrTheOther.aaData.attribute;
			if (type == AttributeType.Physical || type == AttributeType.PhysicalAdd || type == AttributeType.Magic || type == AttributeType.MagicAdd)
			{
				// The cut is taken from damageBase, not the current damage. For example, base 200
				// at 25 percent removes 50 from whatever damage is left.
				attrTheOther.aaData.damage -= attrTheOther.aaData.damageBase * (fix64)buffPercentValue / (fix64)100;
			}
		}
	}
}
