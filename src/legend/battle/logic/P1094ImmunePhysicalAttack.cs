/*
 * When the attacker's attribute type is Physical or PhysicalAdd, its hit chance is set to -1,
 * replacing any earlier bonus.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// Physical attacks miss it.
	/// </summary>
	public class P1094ImmunePhysicalAttack : Buff
	{
		public override void DoAttackAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther)
		{
			if (attrTheOther.aaData.attribute == AttributeType.Physical || attrTheOther.aaData.attribute == AttributeType.PhysicalAdd)
			{
				attrTheOther.aaData.hitchance = (fix64)(-1);
			}
		}
	}
}
