/*
 * When created it marks each character that PassiveRules.Living returns for the true case; the
 * ally hook raises that character's Strength through PassiveRules.Raise.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// Raises the attack of every ally.
	/// </summary>
	public class P1011LeaderShip : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			foreach (Character c in PassiveRules.Living(battleManager, buffReceiver, true))
			{
				PassiveRules.Mark(this, c);
			}
		}

		public override void DoBuffSignDataAttributeForAlly(Character c, BuffSignData bsd)
		{
			PassiveRules.Raise(this, c.cAttribute, CharAttrType.Strength, 1);
		}
	}
}
