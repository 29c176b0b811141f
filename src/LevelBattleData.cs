using System.Collections.Generic;
using legend.battle.logic;
using static g.txt.TXTFactory;

/// <summary>
/// What a level of any kind asks and gives: its energy cost, the player's and the characters'
/// exp, the gold, and its enemy waves in order; from the level table of the battle type.
/// </summary>
public class LevelBattleData
{
	public int cost;
	public int exp;
	public int playExp;
	public int money;
	public List<int> waves = new List<int>();

	/// <summary>
	/// The level of the battle type (1/41 main levels by difficulty, 2 daily, 3 prop, 4 activity),
	/// or null when the tables have no such level.
	/// </summary>
	public static LevelBattleData Get(int battleType, int levelId, int difficulty)
	{
		LevelBattleData data = new LevelBattleData();
		switch (battleType)
		{
			case ConstantData.BT_PlotlineBattle:
			case ConstantData.BT_PlotlineBattleFromSmithy:
			{
				TXTlevel t = LevelReader.GetInstance().GetTable(levelId, difficulty);
				if (t == null)
				{
					return null;
				}
				data.Set(t.cost, t.exp, t.play_exp, t.money, t.enemy_wave_1, t.enemy_wave_2, t.enemy_wave_3, t.enemy_wave_4, t.enemy_wave_5, t.enemy_wave_6, t.enemy_wave_7, t.enemy_wave_8, t.enemy_wave_9, t.enemy_wave_10);
				break;
			}
			case ConstantData.BT_DailyBattle:
			{
				TXTleveldaily t = LevelDailyReader.GetInstance().GetTable(levelId);
				if (t == null)
				{
					return null;
				}
				data.Set(t.cost, t.exp, t.play_exp, t.money, t.enemy_wave_1, t.enemy_wave_2, t.enemy_wave_3, t.enemy_wave_4, t.enemy_wave_5, t.enemy_wave_6, t.enemy_wave_7, t.enemy_wave_8, t.enemy_wave_9, t.enemy_wave_10);
				break;
			}
			case ConstantData.BT_PropBattle:
			{
				TXTlevelprop t = LevelPropReader.GetInstance().GetTable(levelId);
				if (t == null)
				{
					return null;
				}
				data.Set(t.cost, t.exp, t.play_exp, t.money, t.enemy_wave_1, t.enemy_wave_2, t.enemy_wave_3, t.enemy_wave_4, t.enemy_wave_5, t.enemy_wave_6, t.enemy_wave_7, t.enemy_wave_8, t.enemy_wave_9, t.enemy_wave_10);
				break;
			}
			case ConstantData.BT_ActivityBattle:
			{
				TXTlevelactivity t = LevelActivityReader.GetInstance().GetTable(levelId);
				if (t == null)
				{
					return null;
				}
				data.Set(t.cost, t.exp, t.play_exp, t.money, t.enemy_wave_1, t.enemy_wave_2, t.enemy_wave_3, t.enemy_wave_4, t.enemy_wave_5, t.enemy_wave_6, t.enemy_wave_7, t.enemy_wave_8, t.enemy_wave_9, t.enemy_wave_10);
				break;
			}
			default:
				return null;
		}
		return data;
	}

	private void Set(int cost, int exp, int playExp, int money, params int[] waveIds)
	{
		this.cost = cost;
		this.exp = exp;
		this.playExp = playExp;
		this.money = money;
		foreach (int w in waveIds)
		{
			if (w != 0)
			{
				waves.Add(w);
			}
		}
	}
}
