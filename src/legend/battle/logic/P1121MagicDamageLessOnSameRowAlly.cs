/*
 * Marks the other living allies in its owner's row when created; while the owner lives, Magic or
 * MagicAdd attacks on them deal less damage.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// The allies in its owner's row take buffRangeValue percent less magic damage.
	/// </summary>
	public class P1121MagicDamageLessOnSameRowAlly : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			// Rows group three positions: PosID 4 gives 4 / 3 = 1, the same row as positions 3 to
			// 5.
			PassiveHelper.Mark(this, true, c => c.PosID / 3 == buffReceiver.PosID / 3 && c != buffReceiver);
		}

		public override void DoBuffSignDataDamageAttributeBuffAsDefender(CharacterAttribute attacker, CharacterAttribute defender, ActionResult ar, BuffSignData bsd, Turn turn, fix64 sum)
		{
			if (!buffReceiver.IsDead && (attacker.aaData.attribute == AttributeType.Magic || attacker.aaData.attribute == AttributeType.MagicAdd))
			{
				PassiveRules.AddDamage(attacker, -buffRangeValue);
			}
		}
	}
}
