/*
 * Raises its owner's attack by buffRangeValue percent on every attack made outside the front row.
 */
namespace legend.battle.logic
{
	public class P1199AttackUpInBackRow : Buff
	{
		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (!buffReceiver.IsInFrontRow())
			{
				PassiveHelper.AttackUp(attrWhoHasBuff, buffRangeValue);
			}
		}
	}
}
