/*
 * When created, copies each non-permanent debuff or abnormal buff in effect on the receiver onto
 * the living character behind it, keeping the original creator. Nothing happens if nobody living
 * stands behind.
 */
using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// The receiver's debuffs and abnormal states are copied to the character behind it.
	/// </summary>
	public class B56CopyDebuffToTheOneBehind : Buff
	{
		public override void DoWhenCreated(CharacterResult cr, ActionResult ar, Turn turn)
		{
			Character behind = buffReceiver.GetCharacterBehind();
			if (behind == null || behind.IsDead)
			{
				return;
			}
			// Both loops walk snapshots, so buff changes made during AddBuffTo cannot break the
			// enumeration.
			foreach (List<Buff> list in new List<List<Buff>>(buffReceiver.buffDicList.Values))
			{
				foreach (Buff b in buffReceiver.GetBuffListInEffect(list).ToArray())
				{
					if ((b.isDebuff() || b.isAbnormalBuff()) && !b.isPermernent)
					{
						Buff copy = BuffFactory.GetInstance().CreateBuff(b.buffType);
						copy.CopyBuffDataFrom(b);
						copy.buffTarget = BuffTarget.SelectedTarget;
						BuffFactory.GetInstance().AddBuffTo(b.buffCreator, behind, copy, cr, ar, turn, presentTimeType);
					}
				}
			}
		}
	}
}
