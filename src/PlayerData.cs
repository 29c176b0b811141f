using System;
using System.Collections.Generic;
using g.save;

/// <summary>
/// The local data of the player signed in (by pid): saved when the session ends or the game quits.
/// Nothing is saved while no player is loaded.
/// </summary>
public class PlayerData
{
	private static PlayerData s_Instance;

	private string m_Pid;

	private readonly Dictionary<string, string> m_Values = new Dictionary<string, string>();

	public static PlayerData GetInstance()
	{
		if (s_Instance == null)
		{
			s_Instance = new PlayerData();
		}
		return s_Instance;
	}

	public void Load(sbyte[] pid)
	{
		m_Pid = Convert.ToHexString((byte[])(Array)pid);
		m_Values.Clear();
		foreach (string line in SaveDataByKeyValue.GetString("player_" + m_Pid).Split('\n'))
		{
			int tab = line.IndexOf('\t');
			if (tab > 0)
			{
				m_Values[line.Substring(0, tab)] = line.Substring(tab + 1);
			}
		}
	}

	public void Save()
	{
		if (m_Pid == null)
		{
			return;
		}
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, string> pair in m_Values)
		{
			lines.Add(pair.Key + "\t" + pair.Value);
		}
		SaveDataByKeyValue.SetString("player_" + m_Pid, string.Join("\n", lines));
	}
}
