using System;
using com.tellaren.legend.net.protocol;
using g.formula;
using legend.battle.logic;
using static g.txt.TXTFactory;

/// <summary>
/// A raid boss as the screens show it: its record, its table row, the boss of its enemy wave and
/// the time left to fight it (it stays formula raidboss_time hours after it appears).
/// </summary>
public class RaidBossData
{
	public PRaidBoss m_RaidBoss;
	public TXTraidboss m_TxtRaidBoss;
	public CharacterData charData;
	public CountDownData raidBossRefreshCountDownData;
	public string spriteName;
	public string iconName;

	public RaidBossData(PRaidBoss raidBoss)
	{
		m_RaidBoss = raidBoss;
		m_TxtRaidBoss = RaidBossReader.GetInstance().GetTable(raidBoss.raidId);
		charData = CreateBoss(m_TxtRaidBoss.enemywave_id, m_TxtRaidBoss.lv);
		raidBossRefreshCountDownData = new CountDownData(raidBoss.createTime.AddHours(GFormula.runIntFormula("raidboss_time")));
		spriteName = GetSpriteName(m_TxtRaidBoss.group);
		iconName = spriteName + "_head";
	}

	public static string GetSpriteName(int group)
	{
		switch (group)
		{
			case 2:
				return "boss_water";
			case 3:
				return "boss_ground";
			case 4:
				return "boss_wind";
			default:
				return "boss_fire";
		}
	}

	/// <summary>
	/// The boss of an enemy wave (its fifth slot) as a hero of that level, with the enemy's health.
	/// </summary>
	public static CharacterData CreateBoss(int enemyWaveId, int lv)
	{
		TXTenemy enemy = EnemyReader.GetInstance().GetTable(EnemyWaveReader.GetInstance().GetTable(enemyWaveId).enemy_5);
		CharacterData boss = new CharacterData(enemy.character, Math.Max(lv, 1), CharacterOwnership.ArenaOpponent);
		boss.maxhp = enemy.hp;
		return boss;
	}
}
