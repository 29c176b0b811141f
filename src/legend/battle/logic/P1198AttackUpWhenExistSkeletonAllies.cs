/*
 * Raises its owner's attack by buffRangeValue percent while at least one other living ally belongs
 * to the Skeleton group in the character table.
 */
using static g.txt.TXTFactory;

namespace legend.battle.logic
{
	public class P1198AttackUpWhenExistSkeletonAllies : Buff
	{
		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			// Checked again on every attack, so the bonus ends as soon as the last skeleton ally
			// dies.
			if (PassiveRules.Living(battleManager, buffReceiver, true).Exists(c => c != buffReceiver && CharacterReader.GetInstance().GetTable((int)c.cType).group == (int)GroupType.Skeleton))
			{
				PassiveHelper.AttackUp(attrWhoHasBuff, buffRangeValue);
			}
		}
	}
}
