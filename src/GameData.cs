using legend.battle.logic;
using System;
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using g.formula;
using LitJson;
using g.save;
using static g.txt.TXTFactory;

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
	/// The ids of the tutorials the player has finished, sent with the player's data.
	/// </summary>
	public byte[] finishedTutorials = new byte[0];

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

	public string playerName
	{
		get { return Player.name; }
	}

	public int gem
	{
		get { return gemfree + gempay; }
	}

	public string pid16
	{
		get { return Convert.ToHexString((byte[])(Array)Player.pid).ToLowerInvariant(); }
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
		finishedTutorials = new byte[0];
		sevenDaySign = null;
		m_NewCharacterIds.Clear();
		NewEquipmentIdList.Clear();
		gempay = 0;
		characterGrids = 0;
		itemGrids = 0;
		dianka = -1;
		isHasSpecialShopRefresh = true;
		m_ItemMarket = null;
		m_ItemMarketRefreshTime = DateTime.MinValue;
		m_SpecialShopPackage = null;
		m_SpecialShopEndTime = DateTime.MinValue;
		collectionCoinNow = 0;
		collectionCoinTotal = 0;
		collectionPersonalRewarded.Clear();
		collectionAllRewarded.Clear();
		m_Formations.Clear();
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
		return GetItemNum(templateId, Player.items);
	}

	public int GetSweepTicketsCount()
	{
		return GetItemTotalByTemplateId(GFormula.runIntFormula(ConstantData.Frm_Sweep_Ticket));
	}

	/// <summary>
	/// The hero of that record id, or null when the player has none.
	/// </summary>
	public CharacterData GetCharacterDataByID(int id)
	{
		PCharacter pCharacter = Player.character.Find(c => c.id == id);
		return pCharacter == null ? null : new CharacterData(pCharacter);
	}

	/// <summary>
	/// The battle points a hero needs to join the challenge arena's formation.
	/// </summary>
	public int GetChallengeArenaBattlePointLimit()
	{
		return GFormula.runIntFormula(ConstantData.Frm_Challenge_Power_Barrier);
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

	public string GetLanCode()
	{
		return LocalizationManager.GetInstance().GetLanguageSuffix();
	}

	/// <summary>
	/// Whether the player owns a character of the main character group.
	/// </summary>
	public bool IsExistOneGroupCharacter(int groupId)
	{
		foreach (PCharacter character in Player.character)
		{
			if (CharacterReader.GetInstance().GetTable(character.characterId).group == groupId)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The special shop's goods change at the server's midnight.
	/// </summary>
	public DateTime GetSpecialShopRefreshTime()
	{
		return TimeUtil.GetNetworkTime().Date.AddDays(1);
	}

	/// <summary>
	/// The tournament's week ends at the server's Monday midnight, as an OLE date (days) so that
	/// callers can spread the reward requests by a fraction of a day.
	/// </summary>
	public double GetTournamentWeekRewardTime()
	{
		DateTime today = TimeUtil.GetNetworkTime().Date;
		return today.AddDays(7 - ((int)today.DayOfWeek + 6) % 7).ToOADate();
	}

	/// <summary>
	/// Record ids of the equipment the forge made, the newest last.
	/// </summary>
	public List<int> NewEquipmentIdList = new List<int>();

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

	private Dictionary<int, FormationList> m_Formations = new Dictionary<int, FormationList>();

	public BaseTxtItemData GetItemData(int id)
	{
		PItem pItem = Player.items.Find(item => item.id == id);
		return pItem == null ? null : BaseTxtItemData.Create(pItem);
	}

	public List<BaseTxtItemData> GetItemDataByTemplateId(int templateId)
	{
		return BaseTxtItemData.Create(Player.items.FindAll(item => item.itemId == templateId));
	}

	public List<EquipmentData> GetEquipmentDataList()
	{
		return GetItemDataList<EquipmentData>();
	}

	public List<NormalItemData> GetNormalItemDataList()
	{
		return GetItemDataList<NormalItemData>();
	}

	private List<T> GetItemDataList<T>() where T : BaseTxtItemData
	{
		List<T> list = new List<T>();
		foreach (BaseTxtItemData itemData in BaseTxtItemData.Create(Player.items))
		{
			if (itemData is T)
			{
				list.Add((T)itemData);
			}
		}
		return list;
	}

	/// <summary>
	/// The normal items a shop buys back (a sell price above 0).
	/// </summary>
	public List<NormalItemData> GetOnSaleNormalItemDataList()
	{
		return GetNormalItemDataList().FindAll(item => item.sellGold > 0);
	}

	/// <summary>
	/// Takes n of the item's stack locally (the tutorials' forging without the server).
	/// </summary>
	public void ReduceNormalItemCount(BaseTxtItemData itemData, int n)
	{
		itemData.PItem.num -= n;
		Player.items.RemoveAll(item => item.num <= 0);
	}

	/// <summary>
	/// The highest level group the player has cleared, 0 before any.
	/// </summary>
	public int GetMaxClearLevelID()
	{
		int max = 0;
		if (Player.levels != null)
		{
			foreach (PLevel level in Player.levels)
			{
				if (level.endTime == 0 && level.groupId > max)
				{
					max = level.groupId;
				}
			}
		}
		return max;
	}

	/// <summary>
	/// The 0-based index, in table order, of the chapter that holds the level.
	/// </summary>
	public int GetChapterIndex(int levelId)
	{
		int index = 0;
		foreach (TXTchapter chapter in ChapterReader.GetInstance().GetTableDic().Values)
		{
			if (ChapterLevels(chapter).Contains(levelId))
			{
				return index;
			}
			index++;
		}
		return -1;
	}

	/// <summary>
	/// The 1-based place of the level in its chapter.
	/// </summary>
	public int GetLevelIndex(int levelId)
	{
		foreach (TXTchapter chapter in ChapterReader.GetInstance().GetTableDic().Values)
		{
			int index = ChapterLevels(chapter).IndexOf(levelId);
			if (index >= 0)
			{
				return index + 1;
			}
		}
		return 0;
	}

	private static List<int> ChapterLevels(TXTchapter c)
	{
		return new List<int> { c.level_1, c.level_2, c.level_3, c.level_4, c.level_5, c.level_6, c.level_7, c.level_8, c.level_9, c.level_10 };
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

	public sbyte[] pid
	{
		get { return Player.pid; }
	}

	public bool IsSamePid(sbyte[] a, sbyte[] b)
	{
		return a != null && b != null && ((ReadOnlySpan<sbyte>)a).SequenceEqual(b);
	}

	/// <summary>
	/// How often the player has fought the raid boss of that id.
	/// </summary>
	public int FindSelfRaidBossBattleTimes(string raidBossId)
	{
		int times;
		if (Player.playerFight == null || Player.playerFight.raidBossBattleTimes == null || !Player.playerFight.raidBossBattleTimes.TryGetValue(raidBossId, out times))
		{
			return 0;
		}
		return times;
	}

	/// <summary>
	/// The currencies the fiend shop asks, once each, with the player's count.
	/// </summary>
	public List<BaseTxtItemData> GetFiendShopMaterialList()
	{
		List<BaseTxtItemData> list = new List<BaseTxtItemData>();
		foreach (TXTfiendmarket row in FiendMarketReader.GetInstance().GetTableList())
		{
			if (!list.Exists(m => m.itemid == row.cost_item_id))
			{
				list.Add(BaseTxtItemData.Create(row.cost_item_id, GetItemTotalByTemplateId(row.cost_item_id)));
			}
		}
		return list;
	}

	public List<FiendShopGoodsData> GetFiendShopGoodsList()
	{
		return FiendMarketReader.GetInstance().GetTableList().ConvertAll(row => new FiendShopGoodsData(row));
	}

	/// <summary>
	/// Gems bought with money; the player's gameCoin are the free ones, spent first.
	/// </summary>
	public int gempay;

	/// <summary>
	/// The character and item slots bought with gems, beyond the bags' room of the formulas hero_max and item_max.
	/// </summary>
	public int characterGrids;
	public int itemGrids;

	/// <summary>
	/// The point-card balance; -1 while unknown.
	/// </summary>
	public int dianka = -1;

	public int friendshipPoint;

	public int collectionCoinNow;

	/// <summary>
	/// Set at the start and whenever the special offer runs out: the town then asks for the new one.
	/// </summary>
	public bool isHasSpecialShopRefresh = true;

	private List<GoodsData> m_ItemMarket;
	private DateTime m_ItemMarketRefreshTime = DateTime.MinValue;
	private PLimitPackage m_SpecialShopPackage;
	private DateTime m_SpecialShopEndTime = DateTime.MinValue;

	public int gemfree
	{
		get { return Player.gameCoin; }
	}

	public int playerEnergy
	{
		get { return EnergyManager.GetEnergy(); }
	}

	public int playerMaxEnergy
	{
		get { return EnergyManager.GetMaxEnergy(); }
	}

	public int dungeonscore
	{
		get { return Player.dungeonScore; }
	}

	public int arenascore
	{
		get { return Player.arenaScore; }
	}

	public int GetItemNum(int itemId, List<PItem> items)
	{
		int num = 0;
		if (items != null)
		{
			foreach (PItem item in items)
			{
				if (item.itemId == itemId)
				{
					num += item.num;
				}
			}
		}
		return num;
	}

	/// <summary>
	/// The market as the server last sent it: slots, their counts and the time of its next free refresh
	/// (seconds since 1970).
	/// </summary>
	public void SetItemMarket(List<PShop> shops, List<int> counts, long refreshStamp)
	{
		m_ItemMarket = new List<GoodsData>();
		for (int i = 0; i < shops.Count; i++)
		{
			m_ItemMarket.Add(new GoodsData(shops[i], counts[i]));
		}
		m_ItemMarketRefreshTime = TimeUtil.CalTimeByStamp(refreshStamp);
	}

	/// <summary>
	/// Before the market came, its goods are null and its countdown is up, so the screen asks for it.
	/// </summary>
	public ShopData GetNormalShopData()
	{
		ShopData shopData = new ShopData();
		shopData.normalCoinType = ResourceType.Gold;
		shopData.refreshPrice = GFormula.runIntFormula(ConstantData.Frm_Item_Market_Refresh_Price);
		shopData.shopTitleText = LocalizationManager.GetInstance().GetString("${UI_STORE_1}");
		shopData.normalPriceIconSpriteName = "icon_gold";
		shopData.refreshPriceIconSpriteName = "icon_gem";
		shopData.bgIconSpriteName = "shop_bg";
		shopData.titleBgIconSpriteName = "shop_title_bg";
		shopData.bgShadowIconSpriteName = "shop_bg_shadow";
		shopData.shop3DBGPrefabPath = "Shop/ShopBG";
		shopData.goodsList = m_ItemMarket;
		shopData.countDownData = new CountDownData(m_ItemMarketRefreshTime);
		return shopData;
	}

	/// <summary>
	/// The gem packs (gift packs have their own screen), the gold exchanges and the functions.
	/// </summary>
	public List<IapGoodsData> GetIapGoodsList()
	{
		List<IapGoodsData> list = new List<IapGoodsData>();
		Dictionary<int, TXTiap>.ValueCollection.Enumerator iaps = IapReader.GetInstance().GetEnumerator();
		while (iaps.MoveNext())
		{
			if (iaps.Current.type != (int)IapGoodsData.IapType.GiftPack)
			{
				list.Add(new IapGoodsData(iaps.Current, Player.chargeEventInfo));
			}
		}
		foreach (TXTgold_finger goldFinger in GoldFingerReader.GetInstance().GetTables())
		{
			list.Add(new IapGoodsData(goldFinger));
		}
		list.Add(new IapGoodsData(IapGoodsData.SupplyType.Ap));
		list.Add(new IapGoodsData(IapGoodsData.SupplyType.Character));
		list.Add(new IapGoodsData(IapGoodsData.SupplyType.Item));
		list.Add(new IapGoodsData(IapGoodsData.SupplyType.Arena));
		return list;
	}

	/// <summary>
	/// The special offer lasts until endStamp (seconds since 1970); then the town asks for the next.
	/// </summary>
	public void SetSpecialShop(PLimitPackage package, long endStamp)
	{
		m_SpecialShopPackage = package;
		m_SpecialShopEndTime = TimeUtil.CalTimeByStamp(endStamp);
		TimeUtil.RegisterTimeTask(m_SpecialShopEndTime, () => isHasSpecialShopRefresh = true);
	}

	/// <summary>
	/// The special offer: its iap row with the package's goods; null before it came.
	/// </summary>
	public IapGoodsData GetSpecialShopItem()
	{
		if (m_SpecialShopPackage == null)
		{
			return null;
		}
		IapGoodsData goods = new IapGoodsData(IapReader.GetInstance().GetTable(m_SpecialShopPackage.iapID), Player.chargeEventInfo);
		goods.itemList = m_SpecialShopPackage.goods.ConvertAll(g => BaseTxtItemData.Create(g.id, g.num));
		goods.soldout = m_SpecialShopPackage.bought;
		return goods;
	}

	public CountDownData GetSpecialShopTimeLimit()
	{
		return new CountDownData(m_SpecialShopEndTime);
	}
	public int collectionCoinTotal;

	/// <summary>
	/// The collection tiers whose rewards the player took: personal ones and those of the server total.
	/// </summary>
	public List<int> collectionPersonalRewarded = new List<int>();
	public List<int> collectionAllRewarded = new List<int>();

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

	/// <summary>
	/// Set while a battle runs: level-ups wait for its settlement.
	/// </summary>
	public bool ignoreLevelUpUI;

	/// <summary>
	/// Sweeps of each level today.
	/// </summary>
	public Dictionary<int, int> quickVictoryTimes = new Dictionary<int, int>();

	public int GetAlreadyQuickVictoryTimes(int levelId)
	{
		int times;
		quickVictoryTimes.TryGetValue(levelId, out times);
		return times;
	}

	/// <summary>
	/// The player's record of the daily level group, or null before its first battle.
	/// </summary>
	public PLevel GetLevelByGroupID(int groupId)
	{
		return Player.levels == null ? null : Player.levels.Find(l => l.groupId == groupId);
	}

	public int playerExp
	{
		get
		{
			return Player.exp;
		}
	}

	/// <summary>
	/// The exp the player's level takes.
	/// </summary>
	public int playerMaxExp
	{
		get
		{
			return GFormula.runIntFormula("player_exp", Player.lv);
		}
	}

	/// <summary>
	/// The main level's record: cleared, then its three missions done.
	/// </summary>
	public bool[] isLevelPass(int levelId)
	{
		PLevel level = Player.levels == null ? null : Player.levels.Find(l => l.endTime == 0 && l.groupId == levelId);
		if (level == null)
		{
			return new bool[4];
		}
		return new bool[] { true, (level.bounus & 1) != 0, (level.bounus & 2) != 0, (level.bounus & 4) != 0 };
	}

	/// <summary>
	/// A main level is open at normal difficulty once the level before it is cleared, at hard once
	/// it is cleared itself.
	/// </summary>
	public bool IsLevelOpen(int levelId, int difficulty)
	{
		if (difficulty > 1)
		{
			return isLevelPass(levelId)[0];
		}
		int pre = LevelReader.GetInstance().GetTable(levelId).pre_id;
		return pre == 0 || isLevelPass(pre)[0];
	}

	/// <summary>
	/// The chapter (from 0) of the first main level not cleared, of the four a chapter holds
	/// (level_5 on are its hard levels).
	/// </summary>
	public int GetCurrentChapterIndex()
	{
		int last = 0;
		foreach (TXTchapter chapter in ChapterReader.GetInstance().GetTableDic().Values)
		{
			last = chapter.id - 1;
			foreach (int id in new[] { chapter.level_1, chapter.level_2, chapter.level_3, chapter.level_4 })
			{
				if (id != 0 && !isLevelPass(id)[0])
				{
					return last;
				}
			}
		}
		return last;
	}

	/// <summary>
	/// Whether the server's time lies inside the span of two table dates.
	/// </summary>
	public bool IsWithinTheTimeSpan(string start, string end)
	{
		DateTime now = TimeUtil.GetNetworkTime();
		return now >= TimeUtil.GetDateTime(start) && now <= TimeUtil.GetDateTime(end);
	}

	/// <summary>
	/// Today's sign-in is the seven-day sign-in's stamp of today.
	/// </summary>
	public bool isSignInToday
	{
		get { return IsGet7DayRewardToday(); }
	}

	public bool IsHasNewCharacterGet()
	{
		return m_NewCharacterIds.Count > 0;
	}

	public bool IsHasNewEquipmentGet()
	{
		return NewEquipmentIdList.Count > 0;
	}

	/// <summary>
	/// The town's badges of new items, quests, friends, mail, beginner's tasks and reward events: the
	/// replies of those screens set them; none of them has come yet, so they are off.
	/// </summary>
	public bool isHasNewItem;
	public bool isHasAchievementFinish;
	public bool isHasDailyTaskFinish;
	public bool isHasNewFriendAgree;
	public bool isHasNewFriendAdded;
	public bool isHasNewMail;
	public bool isHasCumulativeReward;
	public bool isHasLevelReward;

	/// <summary>
	/// The beginner's tasks, the final reward last.
	/// </summary>
	public List<StartTaskData> startTasks = new List<StartTaskData>();

	public bool IsHasNewItemGet()
	{
		return isHasNewItem;
	}

	public bool IsHasDailyTaskFinish()
	{
		return isHasDailyTaskFinish;
	}

	public bool IsHasNewMailToRead()
	{
		return isHasNewMail;
	}

	public bool WhetherThereIsCumulativeReward()
	{
		return isHasCumulativeReward;
	}

	public bool WhetherThereIsLevelReward()
	{
		return isHasLevelReward;
	}

	public bool HasFinishStartTaskButNotGotReward()
	{
		return startTasks.Exists(t => t.GetQuestState() == ConstantQuestState.Finished);
	}

	public StartTaskData GetStartTaskFinalReward()
	{
		return startTasks.Count > 0 ? startTasks[startTasks.Count - 1] : null;
	}
}
