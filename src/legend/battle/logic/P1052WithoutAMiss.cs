/*
 * Whenever the holder attacks, this sets its hit chance to 100, replacing whatever value it held.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// Its attacks never miss.
	/// </summary>
	public class P1052WithoutAMiss : Buff
	{
		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			attrWhoHasBuff.aaData.hitchance = (fix64)100;
		}
	}
}
