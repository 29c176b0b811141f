using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// At the turn start after an ally died, a skeleton (the character buffRangeValue) rises in its place.
	/// </summary>
	public class P1196SummonSkeletonWhenAlliesDead : Buff
	{
		private List<int> m_Pending = new List<int>();

		public override void DoWhenAlliesBeKilled(CharacterResult cr, ActionResult ar, Turn turn)
		{
			if (!buffReceiver.IsDead && !m_Pending.Contains(whoIsAttacked.PosID))
			{
				m_Pending.Add(whoIsAttacked.PosID);
			}
		}

		public override void DoBeforeTurn(CharacterResult cr, ActionResult ar, Turn turn)
		{
			foreach (int pos in m_Pending)
			{
				if (battleManager.GetCharacter(pos).IsDead)
				{
					Character skeleton = battleManager.RaiseNewCharacter(buffRangeValue, pos);
					PassiveHelper.Show(this, skeleton, skeleton.cAttribute.HP, "+", cr, ar, turn);
				}
			}
			m_Pending.Clear();
		}
	}
}
