using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;
/// <summary>
/// What the server said about the battle being started.
/// </summary>
public class BattleOriginalInfo
{
	private static BattleOriginalInfo m_Instance;

	public int BattleType;

	/// <summary>
	/// Nonzero when the battle was fought to raise equipment or characters: it returns to the city.
	/// </summary>
	public int equipmentAndCharacterAblityUp;

	/// <summary>
	/// The formation slot whose hero is being changed; -1 when none.
	/// </summary>
	public int ChangingCharacterID = -1;

	/// <summary>
	/// The main character's level group the battle was fought in.
	/// </summary>
	public int MainCharacterLevelGroupId;

	public static BattleOriginalInfo GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new BattleOriginalInfo();
		}
		return m_Instance;
	}
	public int LevelID;
	public int Diffculty = 1;
	public FormationList AttackerFormationList = new FormationList();

	/// <summary>
	/// The companion (six-man) taken into the battle and its place, or null and -1.
	/// </summary>
	public PCharacter SixManCharacter;
	public int SixManIndex = -1;
	public int SixManPos = -1;

	/// <summary>
	/// From the start reply: the battle's id, the seed of its random stream and the enemy waves.
	/// </summary>
	public string BattleID = string.Empty;
	public long Seed;
	public List<int> EnemyWaves = new List<int>();

	/// <summary>
	/// True while a recorded battle is replayed (a reconnect); repIndex is its record.
	/// </summary>
	public bool IsRep;
	public int repIndex;
	public bool isNeedBattleReconnect;

	public bool Result;
	public PPlayer OldPlayer;
	public int HistoryBest;
	public int dungeonLv;
	public int dungeonBattleSceneType;
	public int selfTournamentCurrentRank;
	public int selfTournamentCurrentScore;

	public BattleManagerData battleManagerData;

	/// <summary>
	/// The raid boss fought, and the damage it had taken before the battle.
	/// </summary>
	public RaidBossData currentRaidBossData;
	public int fiendHp;

	/// <summary>
	/// A fiend battle: the fiend's level and the health it has left (-1 = full).
	/// </summary>
	public void SetFiendData(PFiend fiendInfo)
	{
		BattleType = ConstantData.BT_FiendBattle;
		LevelID = fiendInfo.levelID;
		fiendHp = fiendInfo.fiendHP;
	}

	/// <summary>
	/// The data the battle manager of the coming battle is made with.
	/// </summary>
	public void SetBattleMangerData()
	{
		battleManagerData = new BattleManagerData();
		battleManagerData.LevelID = LevelID;
	}
}
