/*
 * Records the turn in which its owner last hit each position and signs that character; the signed
 * character's attacks in that same turn deal buffRangeValue percent less.
 */
using System.Collections.Generic;

namespace legend.battle.logic
{
	public class P1132MakeTargetDamageLessThisTurnAfterAttackIt : Buff
	{
		private Dictionary<int, int> m_TurnByPos = new Dictionary<int, int>();

		public override void DoWhenHitSomeone(CharacterResult cr, ActionResult ar, Turn turn)
		{
			m_TurnByPos[whoIsAttacked.PosID] = turn.turnID;
			CreateBuffSignDataOn(whoIsAttacked);
		}

		public override void DoBuffSignDataDamageAttributeBuffAsAttacker(CharacterAttribute attacker, CharacterAttribute defender, ActionResult ar, BuffSignData bsd, CharacterResult cr)
		{
			int markedTurn;
			// Both checks are needed: a mark from turn 3 cuts the character's attacks in turn 3
			// but not in turn 4.
			if (m_TurnByPos.TryGetValue(attacker.posID, out markedTurn) && markedTurn == attacker.aaData.turnID)
			{
				PassiveRules.AddDamage(attacker, -buffRangeValue);
			}
		}
	}
}
