/*
 * When the attacker's attribute type is Magic or MagicAdd, its hit chance is set to -1, replacing
 * any earlier bonus.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// Magic attacks miss it.
	/// </summary>
	public class P1093ImmuneMagicAttack : Buff
	{
		public override void DoAttackAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther)
		{
			if (attrTheOther.aaData.attribute == AttributeType.Magic || attrTheOther.aaData.attribute == AttributeType.MagicAdd)
			{
				attrTheOther.aaData.hitchance = (fix64)(-1);
			}
		}
	}
}
