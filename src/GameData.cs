using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using g.save;

using System;
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using g.formula;
using LitJson;

public class GameData
{
	private static GameData s_Instance;

	public PPlayer Player;

	/// <summary>
	/// The remote config (image and link addresses, "showlog"), downloaded once at start; it outlives Clear.
	/// </summary>
	public JsonData GetImageUrlJason;

	/// <summary>
	/// The companions offered for the next battle (the six-man list).
	/// </summary>
	public List<PCharacter> SixManList = new List<PCharacter>();

	/// <summary>
	/// The formation being edited: own characters, and the companion (Const) when placed; temp is
	/// the squad taken into the battle.
	/// </summary>
	public List<PCharacter> originalInFormationChar = new List<PCharacter>();
	public List<PCharacter> originalInFormationCharConst = new List<PCharacter>();
	public List<PCharacter> tempInFormationChars = new List<PCharacter>();

	/// <summary>
	/// Set while a battle runs: level-ups wait for its settlement.
	/// </summary>
	public bool ignoreLevelUpUI;

	/// <summary>
	/// Sweeps of each level today.
	/// </summary>
	public Dictionary<int, int> quickVictoryTimes = new Dictionary<int, int>();

	private Dictionary<int, FormationList> m_Formations = new Dictionary<int, FormationList>();

	public int playerLv
	{
		get
		{
			return Player.lv;
		}
	}

	/// <summary>
	/// A player who has not yet picked the first character.
	/// </summary>
	public bool isFirstEnter
	{
		get
		{
			return Player.initCharacterId == 0;
		}
	}

	public static GameData GetInstance()
	{
		if (s_Instance == null)
		{
			s_Instance = new GameData();
		}
		return s_Instance;
	}

	/// <summary>
	/// Forgets the player of the session that ends.
	/// </summary>
	public void Clear()
	{
		Player = null;
		m_Formations.Clear();
		m_NewCharacterIds.Clear();
	}

	private readonly HashSet<int> m_NewCharacterIds = new HashSet<int>();

	public int money
	{
		get { return Player.goldCoin; }
	}

	public int awakenstone
	{
		get { return GetItemTotalByTemplateId(GFormula.runIntFormula(ConstantData.Frm_Awaken_Stone)); }
	}

	/// <summary>
	/// The player's heroes, each over its record in Player, so replies that change the record show in them.
	/// </summary>
	public List<CharacterData> GetCharacterList()
	{
		List<CharacterData> list = new List<CharacterData>();
		foreach (PCharacter pCharacter in Player.character)
		{
			list.Add(new CharacterData(pCharacter));
		}
		return list;
	}

	public int GetItemTotalByTemplateId(int templateId)
	{
		int total = 0;
		foreach (PItem item in Player.items)
		{
			if (item.itemId == templateId)
			{
				total += item.num;
			}
		}
		return total;
	}

	/// <summary>
	/// Items of that template, taken from the player's stacks in order until count are gathered.
	/// </summary>
	public List<BaseTxtItemData> GetSelectedItemDataListByTemplateId(int templateId, int count)
	{
		List<BaseTxtItemData> list = new List<BaseTxtItemData>();
		foreach (PItem item in Player.items)
		{
			if (count <= 0)
			{
				break;
			}
			if (item.itemId == templateId && item.num > 0)
			{
				int take = Math.Min(item.num, count);
				list.Add(BaseTxtItemData.Create(templateId, take, false, item.id));
				count -= take;
			}
		}
		return list;
	}

	/// <summary>
	/// Shards held of the hero's kind.
	/// </summary>
	public int GetSameTypeCharacterPiecesCount(CharacterData charData)
	{
		return GetItemTotalByTemplateId(charData.piecesItemId);
	}

	/// <summary>
	/// Applies a reply's changed player fields; heroes it brings that were not held before count as
	/// new, and item stacks it empties are dropped.
	/// </summary>
	public void PlayerReplace2(PPlayer player)
	{
		if (player == null)
		{
			return;
		}
		if (player.character != null && Player.character != null)
		{
			foreach (PCharacter c in player.character)
			{
				if (!Player.character.Contains(c))
				{
					m_NewCharacterIds.Add(c.id);
				}
			}
		}
		Player.Replace2(player);
		if (Player.items != null)
		{
			Player.items.RemoveAll(i => i == null || i.num <= 0);
		}
	}

	public bool IsNewCharacter(int id)
	{
		return m_NewCharacterIds.Contains(id);
	}

	public void SetAllCharactersNotNew()
	{
		m_NewCharacterIds.Clear();
	}

	/// <summary>
	/// The player's character of the server id, or null.
	/// </summary>
	public PCharacter GetCharacterByID(int id)
	{
		return id == 0 ? null : Player.character.Find(c => c.id == id);
	}

	/// <summary>
	/// The saved formation of the index (empty until saved).
	/// </summary>
	public FormationList GetFormation(int index)
	{
		FormationList formation;
		if (!m_Formations.TryGetValue(index, out formation))
		{
			formation = new FormationList();
			formation.id = index;
			m_Formations[index] = formation;
		}
		return formation;
	}

	/// <summary>
	/// The squad of the formation last shown becomes the one taken into battle.
	/// </summary>
	public void SetDataToTempInFormationChars()
	{
		int index;
		int.TryParse(SaveDataByKeyValue.GetStringWithPid("NowIndexOFFormation"), out index);
		tempInFormationChars.Clear();
		foreach (int id in GetFormation(index).positions)
		{
			PCharacter c = GetCharacterByID(id);
			if (c != null)
			{
				tempInFormationChars.Add(c);
			}
		}
	}

	/// <summary>
	/// The count of the item template in the list.
	/// </summary>
	public int GetItemNum(int templateId, List<PItem> items)
	{
		int num = 0;
		foreach (PItem item in items)
		{
			if (item.itemId == templateId)
			{
				num += item.num;
			}
		}
		return num;
	}

	public int GetAlreadyQuickVictoryTimes(int levelId)
	{
		int times;
		quickVictoryTimes.TryGetValue(levelId, out times);
		return times;
	}

	/// <summary>
	/// The gems (the paid game coin).
	/// </summary>
	public int gem
	{
		get
		{
			return Player.gameCoin;
		}
	}

	/// <summary>
	/// The player's record of the daily level group, or null before its first battle.
	/// </summary>
	public PLevel GetLevelByGroupID(int groupId)
	{
		return Player.levels == null ? null : Player.levels.Find(l => l.groupId == groupId);
	}
}
