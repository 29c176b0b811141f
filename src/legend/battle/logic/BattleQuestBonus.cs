using System.Collections.Generic;

namespace legend.battle.logic
{
	/// <summary>
	/// Counts for the battle's side quests: kills by one action, and debuff types put on enemies.
	/// </summary>
	public class BattleQuestBonus
	{
		public int deathBlowAttackNumbers;
		public int maxDeathBlowAttackNumbers;
		public List<BuffType> finishedDebuffMissions = new List<BuffType>();

		public void ResetDeathBlowAttackNumbers()
		{
			deathBlowAttackNumbers = 0;
		}

		public void CalculatorDeathBlow(CharacterResult cr)
		{
			deathBlowAttackNumbers++;
			if (deathBlowAttackNumbers > maxDeathBlowAttackNumbers)
			{
				maxDeathBlowAttackNumbers = deathBlowAttackNumbers;
			}
		}

		public void SetDebuffMissionFinish(BuffType buffType)
		{
			if (!finishedDebuffMissions.Contains(buffType))
			{
				finishedDebuffMissions.Add(buffType);
			}
		}
	}
}
