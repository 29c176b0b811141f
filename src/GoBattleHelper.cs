using System.Collections.Generic;
using com.tellaren.legend.net.protocol;

/// <summary>
/// Into a battle: from the server's start reply, or at once for a six-man battle.
/// </summary>
public static class GoBattleHelper
{
	/// <summary>
	/// The replies of the battle starts (main, daily, prop, activity and main-character levels, the
	/// fiend and raid bosses).
	/// </summary>
	public static readonly int[] START_REPLY_CODES = { 1014, 1031, 1032, 1033, 1093, 1097, 1143 };

	public static void EnterBattle(GResponse response)
	{
		StartBattleResponse start = (StartBattleResponse)response;
		BattleOriginalInfo info = BattleOriginalInfo.GetInstance();
		info.BattleID = start.BattleID;
		info.Seed = start.Seed;
		info.EnemyWaves = start.EnemyWaves;
		info.IsRep = false;
		LegendRoot.GetInstance().GotoBattle();
	}

	/// <summary>
	/// A six-man battle: the characters of the formation screen in their order, against the
	/// level's waves, with no start request.
	/// </summary>
	public static void GoMainBattleDirectly(int levelId, int battleType)
	{
		BattleOriginalInfo info = BattleOriginalInfo.GetInstance();
		info.LevelID = levelId;
		info.BattleType = battleType;
		FormationList formation = new FormationList();
		List<PCharacter> chars = GameData.GetInstance().tempInFormationChars;
		for (int i = 0; i < chars.Count && i < 6; i++)
		{
			formation.positions[i] = chars[i].id;
		}
		info.AttackerFormationList = formation;
		info.BattleID = string.Empty;
		info.Seed = System.DateTime.Now.Ticks;
		info.EnemyWaves = LevelBattleData.Get(ConstantData.BT_PlotlineBattle, levelId, info.Diffculty).waves;
		info.IsRep = false;
		LegendRoot.GetInstance().GotoBattle();
	}
}
