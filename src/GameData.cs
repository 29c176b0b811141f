using System;
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using System.Collections.Generic;
using g.formula;
using LitJson;
using legend.battle.logic;

public class GameData
{
	private static GameData s_Instance;

	public PPlayer Player;

	/// <summary>
	/// The remote config (image and link addresses, "showlog"), downloaded once at start; it outlives Clear.
	/// </summary>
	public JsonData GetImageUrlJason;

	/// <summary>
	/// The server's announcements, from its last announcement reply.
	/// </summary>
	public List<AnnouncementData> announcementDataList = new List<AnnouncementData>();

	/// <summary>
	/// The server's banners, from its last banner reply.
	/// </summary>
	public List<BannerData> bannerDataList = new List<BannerData>();

	/// <summary>
	/// The seven-day sign-in: days signed and the last sign-in (UTC), sent with the player.
	/// </summary>
	public PSign sevenDaySign;

	/// <summary>
	/// Gems bought with money; the player's gameCoin are the free ones.
	/// </summary>
	public int gempay;

	/// <summary>
	/// The collection event's items: held now, and collected in all; from the event's reply.
	/// </summary>
	public int collectionCoinNow;
	public int collectionCoinTotal;

	/// <summary>
	/// The collection tiers whose rewards the player took: personal ones and those of the server total.
	/// </summary>
	public List<int> collectionPersonalRewarded = new List<int>();
	public List<int> collectionAllRewarded = new List<int>();

	public string playerName
	{
		get { return Player.name; }
	}

	public string pid16
	{
		get { return Convert.ToHexString((byte[])(Array)Player.pid).ToLowerInvariant(); }
	}

	public int playerLv
	{
		get { return Player.lv; }
	}

	public int gemfree
	{
		get { return Player.gameCoin; }
	}

	public int gem
	{
		get { return gemfree + gempay; }
	}

	public string playerPortraitName
	{
		get { return "portrait_" + Player.initCharacterId; }
	}

	/// <summary>
	/// The rules and help entries, in the order of their ids.
	/// </summary>
	public List<HelpContentData> GetRuleContentList()
	{
		List<int> ids = new List<int>(HelpContentReader.GetInstance().TableDic.Keys);
		ids.Sort();
		return ids.ConvertAll(id => new HelpContentData(HelpContentReader.GetInstance().TableDic[id]));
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
	/// The banners shown now: started and not expired.
	/// </summary>
	public List<BannerData> GetHUDCityBannerDataList()
	{
		return bannerDataList.FindAll(b => b.isStart && !b.isExpired);
	}

	/// <summary>
	/// The day (1 to 7) whose reward is today's: the one taken today, or else the next.
	/// </summary>
	public int Get7Day()
	{
		int days = sevenDaySign == null ? 0 : sevenDaySign.days;
		return IsGet7DayRewardToday() ? days : days % 7 + 1;
	}

	public bool IsGet7DayRewardToday()
	{
		if (sevenDaySign == null || sevenDaySign.days == 0)
		{
			return false;
		}
		long stamp = (long)(sevenDaySign.lastTime - new System.DateTime(1970, 1, 1)).TotalSeconds;
		return TimeUtil.CalTimeByStamp(stamp).Date == TimeUtil.GetNetworkTime().Date;
	}

	/// <summary>
	/// The seven days' rewards, those of the days signed in this round checked.
	/// </summary>
	public List<SignInData> Get7DaysRewards()
	{
		int signed = Get7Day() - (IsGet7DayRewardToday() ? 0 : 1);
		List<SignInData> list = new List<SignInData>();
		for (int day = 1; day <= 7; day++)
		{
			list.Add(new SignInData(day, day <= signed));
		}
		return list;
	}

	/// <summary>
	/// Forgets the player of the session that ends.
	/// </summary>
	public void Clear()
	{
		Player = null;
		sevenDaySign = null;
		gempay = 0;
		collectionCoinNow = 0;
		collectionCoinTotal = 0;
		collectionPersonalRewarded.Clear();
		collectionAllRewarded.Clear();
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
}
