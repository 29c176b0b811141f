using System;
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using g.save;
using g.utils;

/// <summary>
/// The record of the battle under way, kept on the device so that a battle left before its end
/// (the game closed, the network lost) can be fought again: its type, level, id, seed, waves,
/// formation, companion and the orders given so far. Each battle started gets the next replay
/// index.
/// </summary>
public static class BattleReconnecter
{
	private const string k_Record = "battle_record";
	private const string k_Index = "battle_rep_index";

	public static void BattleStartRecord()
	{
		int index = GetRepIndex() + 1;
		SaveDataByKeyValue.SetStringWithPid(k_Index, index.ToString());
		SaveRecord(index);
	}

	/// <summary>
	/// Keeps the orders given so far with the record.
	/// </summary>
	public static void SaveOrders()
	{
		if (IsBattleStart())
		{
			SaveRecord(GetRepIndex());
		}
	}

	private static void SaveRecord(int index)
	{
		BattleOriginalInfo info = BattleOriginalInfo.GetInstance();
		string sixMan = string.Empty;
		if (info.SixManCharacter != null)
		{
			GByteBuf buf = new GByteBuf();
			info.SixManCharacter.write(buf);
			sixMan = Convert.ToBase64String(buf.ReadBytes(buf.Available()));
		}
		SaveDataByKeyValue.SetStringWithPid(k_Record, string.Join("|", index, info.BattleType, info.LevelID, info.Diffculty, info.BattleID, info.Seed,
			string.Join(",", info.EnemyWaves), info.AttackerFormationList.id, string.Join(",", info.AttackerFormationList.positions), info.SixManPos, sixMan,
			string.Join(",", POrderListManager.getInstance().orderPacker.ordersPack)));
	}

	private static string[] GetRecord()
	{
		string[] record = SaveDataByKeyValue.GetStringWithPid(k_Record).Split('|');
		return record.Length > 4 ? record : null;
	}

	public static int GetRepIndex()
	{
		int index;
		int.TryParse(SaveDataByKeyValue.GetStringWithPid(k_Index), out index);
		return index;
	}

	public static bool IsBattleStart()
	{
		return GetRecord() != null;
	}

	public static string GetBattleID()
	{
		string[] record = GetRecord();
		return record == null ? string.Empty : record[4];
	}

	/// <summary>
	/// The recorded battle of the index becomes the battle to fight, as a replay.
	/// </summary>
	public static void SetDataToBattleOriginalInfo(int repIndex)
	{
		string[] r = GetRecord();
		if (r == null || int.Parse(r[0]) != repIndex)
		{
			return;
		}
		BattleOriginalInfo info = BattleOriginalInfo.GetInstance();
		info.BattleType = int.Parse(r[1]);
		info.LevelID = int.Parse(r[2]);
		info.Diffculty = int.Parse(r[3]);
		info.BattleID = r[4];
		info.Seed = long.Parse(r[5]);
		info.EnemyWaves = Ints(r[6]);
		info.AttackerFormationList = new FormationList();
		info.AttackerFormationList.id = int.Parse(r[7]);
		info.AttackerFormationList.positions = Ints(r[8]);
		info.SixManPos = int.Parse(r[9]);
		info.SixManCharacter = null;
		if (r[10].Length > 0)
		{
			info.SixManCharacter = new PCharacter();
			info.SixManCharacter.read(new GByteBuf(Convert.FromBase64String(r[10])));
		}
		POrderListManager.getInstance().orderPacker.ordersPack = Ints(r[11]);
		info.repIndex = repIndex;
		info.IsRep = true;
	}

	/// <summary>
	/// The battle of the index is over: it is offered no more.
	/// </summary>
	public static void BattleOverRecord(int repIndex)
	{
		string[] r = GetRecord();
		if (r != null && int.Parse(r[0]) == repIndex)
		{
			SaveDataByKeyValue.SetStringWithPid(k_Record, string.Empty);
		}
	}

	private static List<int> Ints(string s)
	{
		List<int> list = new List<int>();
		foreach (string part in s.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
		{
			list.Add(int.Parse(part));
		}
		return list;
	}
}
