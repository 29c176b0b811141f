/*
 * Attack and defence rise only while IsAlone finds no other living character in the holder's group
 * of three slots.
 */
namespace legend.battle.logic
{
	/// <summary>
	/// Attack and defence up by buffPercentValue percent while no ally lives in its row.
	/// </summary>
	public class P1075EnhanceSelfIfOnlyOneInARow : Buff
	{
		private bool IsAlone()
		{
			// Rounds down to the first slot of the group. For PosID 7, first is 6, so slots 6 and
			// 8 are checked.
			int first = buffReceiver.PosID / 3 * 3;
			for (int i = first; i < first + 3; i++)
			{
				if (i != buffReceiver.PosID && !battleManager.GetCharacter(i).IsDead)
				{
					// Any other living character in the group ends the search early with false.
					return false;
				}
			}
			return true;
		}

		public override void DoAttackAttributeBuffAsAttacker(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther, ActionResult ar, CharacterResult cr)
		{
			if (IsAlone())
			{
				attrWhoHasBuff.aaData.attack += PassiveRules.Percent(attrWhoHasBuff.aaData.attack, buffPercentValue);
			}
		}

		public override void DoAttackAttributeBuffAsDefender(CharacterAttribute attrWhoHasBuff, CharacterAttribute attrTheOther)
		{
			if (IsAlone())
			{
				attrWhoHasBuff.aaData.defence += PassiveRules.Percent(attrWhoHasBuff.aaData.defence, buffPercentValue);
			}
		}
	}
}
