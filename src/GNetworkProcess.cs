/*
 * Connects the client to the game server, sends requests, and turns polled socket messages into
 * typed response objects, while keeping a list of sent request IDs still awaiting a reply.
 * OnStartToConnect must run first: it builds the login packet and the GSocketConnection, and until
 * then the other public methods return 0 or null or do nothing. OnSendRequest records each request
 * ID in m_ProtocolList. PopResponse polls one message and hands socket events to
 * BuildResponseByEvent and server replies to BuildResponse, which picks a response class by
 * protocol code and removes the matching ID. Sending, receiving and connection events re-report
 * the list's size through ChangeProtocolCount, and replies with a positive error code go to
 * onProtocolError instead of being returned.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using com.tellaren.legend.net.protocol;
using g.net;
using Libra.Unity;
using legend.net.protocol.logic.response;

/// <summary>
/// The public members come from INetworkProcess. The two delegate fields are the outbound signals:
/// onProtocolCountChange receives the current number of pending request IDs, and onProtocolError
/// receives positive error codes read from server replies. Either may be left null, because each is
/// checked before it is invoked.
/// </summary>
public class GNetworkProcess : INetworkProcess
{
	/// <summary>
	/// 协议计数.
	/// </summary>
	public delegate void ProtocolCountChange(int count);

	/// <summary>
	/// 协议计数改变事件.
	/// </summary>
	public ProtocolCountChange onProtocolCountChange;

	/// <summary>
	/// 发生了错误返回.
	/// </summary>
	public delegate void ProtocolError(int errorcode);
	
	/// <summary>
	/// 发生了错误返回事件.
	/// </summary>
	public ProtocolError onProtocolError;
	
	/// <summary>
	/// g socket connectionl.
	/// </summary>
	private GSocketConnection m_SocketConnection;
	
	/// <summary>
	/// 协议列表.
	/// </summary>
	private List<int> m_ProtocolList = new List<int>();
	
	/// <summary>
	/// 游戏服务器网络连接
	/// </summary>
	public void OnStartToConnect()
	{
		// Every field of the login packet is filled from ConstantData, DistriConfig, or the Unity
		// runtime. The packet is then handed to GSocketConnection, so each field must be set
		// before the constructor call below.
		PLogin login = new PLogin();
		login.uid = ConstantData.UID;		
		login.serverid = (short)ConstantData.ServerId;		
		login.deviceId = ConstantData.DeviceId;		
		login.deviceType = ConstantData.OSP;
		// VERSION is parsed with the invariant culture, so it is written with a dot as decimal
		// separator whatever the device's locale.
		login.version = float.Parse(ConstantData.VERSION, CultureInfo.InvariantCulture);
		// The OS and device strings come straight from Unity's SystemInfo and are sent exactly as
		// the runtime reports them.
		login.os = SystemInfo.operatingSystem;
		login.device = SystemInfo.deviceModel;
		// This builds width and height joined by an asterisk. For example, a 1920 by 1080 screen
		// gives "1920*1080".
		login.screenResolution = Screen.width + "*" + Screen.height;
		login.regChannel = ConstantData.GetChannelCode();
		// The switch maps the device's Unity system language to a one-character code. Chinese and
		// ChineseSimplified share "0", English gives "1", Japanese gives "4", Thai gives "A", and
		// any language not listed gives "U". Every branch assigns os, so the value set on this
		// line is always replaced.
		string os = "4";
		switch (Application.systemLanguage)
		{
		case SystemLanguage.Chinese:
		case SystemLanguage.ChineseSimplified:
			os = "0";
			break;
		case SystemLanguage.English:
			os = "1";
			break;
		case SystemLanguage.ChineseTraditional:
			os = "2";
			break;
		case SystemLanguage.Korean:
			os = "3";
			break;
		case SystemLanguage.Japanese:
			os = "4";
			break;
		case SystemLanguage.Portuguese:
			os = "5";
			break;
		case SystemLanguage.Russian:
			os = "7";
			break;
		case SystemLanguage.Arabic:
			os = "8";
			break;
		case SystemLanguage.Vietnamese:
			os = "9";
			break;
		case SystemLanguage.Thai:
			os = "A";
			break;
		default:
			os = "U";
			break;
		}
		// login.language carries the code chosen by the switch, not a language name.
		login.language = os;
		login.loginString = DistriConfig.loginString;
		login.versionMD5 = ConstantData.VERSIONMD5;
		// GameServerAddress is expected in the form host:port. The text before the first colon
		// becomes the host.
		string ip = ConstantData.GameServerAddress.Split(':')[0];
		// The text after the first colon must parse as an int. A value with no colon throws
		// IndexOutOfRangeException, and a non-numeric port throws FormatException, before any
		// connection is made.
		int port = int.Parse(ConstantData.GameServerAddress.Split(':')[1]);
		Debug.Log("start to connect server " + ip + " uid " + login.uid + " port " + port);
		// Each call creates a new connection and overwrites m_SocketConnection. The login packet
		// is passed in here, so the connection itself carries the login. Incoming message bytes
		// are turned into protocol objects by the GPFactory built over
		// GProtocolFactory.newInstance.
		m_SocketConnection = new GSocketConnection(ip, port, int.MaxValue, 1000, login, (short)1001, new GPFactory(GProtocolFactory.newInstance), "GameConnection");
		
		// The count is reported as 1 at once, so listeners see the connect attempt as outstanding
		// work. When CONNECTION_COMPLETED arrives, BuildResponseByEvent replaces this with the
		// real list size.
		ChangeProtocolCount(1);
	}

	/// <summary>
	/// 获取服务器UTC时间
	/// </summary>
	public long OnGetServerTimeStamp()
	{
		// This returns 0 until OnStartToConnect has run. Otherwise the value comes directly from
		// the connection.
		return m_SocketConnection != null ? m_SocketConnection.getServerTimeStamp() : 0;
	}
	
	/// <summary>
	/// 获取服务器与本地的时差
	/// </summary>
	public int OnGetOffsetMillisecond()
	{
		// Like the timestamp above, the offset is 0 until a connection object exists.
		return m_SocketConnection != null ? m_SocketConnection.getOffsetMillisecond() : 0;
	}
	
	/// <summary>
	/// 发消息.
	/// </summary>
	public void OnSendRequest(LRequest request)
	{
		// Without a connection, the request is dropped silently. It is neither sent nor recorded,
		// and no count change is raised.
		if(m_SocketConnection != null)
		{
			Debug.Log("send request " + request.RequestID);
			// The ID is recorded before sending, so a reply polled later can always find it.
			// Sending the same ID twice adds two entries, and each reply removes only one.
			m_ProtocolList.Add(request.RequestID);
			// The cast throws InvalidCastException if the LRequest passed in is not a GRequest. In
			// that case the ID above has already been added to the list.
			GRequest gRequest = (GRequest)request;
			m_SocketConnection.Send(gRequest.SocketRequest);
			
			// The full list size is reported, not a +1 delta. For example, with two requests
			// pending, sending a third reports 3.
			ChangeProtocolCount(m_ProtocolList.Count);
		}
	}
	
	/// <summary>
	/// 关闭连接.
	/// </summary>
	public void OnCloseConnection()
	{
		// Shutdown is only called when a connection exists. The field keeps pointing at the shut
		// connection afterwards, so the null checks elsewhere still pass.
		if(m_SocketConnection != null)
		{
			Debug.Log("close connection");
			m_SocketConnection.Shutdown();
			// The pending list is emptied here but onProtocolCountChange is not raised, so
			// listeners keep the last count they were given.
			m_ProtocolList.Clear();
		}
	}
	
	/// <summary>
	/// 获取响应.
	/// </summary>
	public LResponse PopResponse()
	{
		// PopResponse returns one message per call. A null result can mean no connection, no
		// message, an unrecognised message type, an unknown protocol code, or an error reply. Null
		// therefore does not mean nothing is left to read.
		if(m_SocketConnection == null) { 
			return null; 
		}
		
		LResponse response = null;
		// PollMessage yields either a socket event or a server response. Any other result,
		// including null, falls through both type checks below and returns null.
		GSocketMessage gMsg = m_SocketConnection.PollMessage();
		// Events are wrapped even when they do not change the pending list, so callers see every
		// connection state change as a response.
		if(gMsg is GSocketEvent)
		{
			response = this.BuildResponseByEvent((GSocketEvent)gMsg);
		}
		else if(gMsg is GSocketResponse)
		{
			response = this.BuildResponse((GSocketResponse)gMsg);
		}
		// This holds the event wrapper, the typed reply, or null, as described above.
		return response;
	}
	
	/// <summary>
	/// Builds the response by event.
	/// </summary>
	/// <returns>The response by event.</returns>
	/// <param name="gEvent">G event.</param>
	private LResponse BuildResponseByEvent(GSocketEvent gEvent)
	{
		// Every event is returned as a SocketEventResponse. Only CONNECTION_COMPLETED and
		// CONNECTION_NEWCONNECT also touch the pending-request count.
		Debug.Log("receive event " + gEvent.GetStype());
		SocketEventResponse response = new SocketEventResponse();
		response.SocketEvent = gEvent;
		// On completion, the list is re-reported as it is. This replaces the provisional 1 sent by
		// OnStartToConnect with the real number of IDs recorded so far.
		if(gEvent.GetStype() == GSocketEventType.CONNECTION_COMPLETED) 
		{
			ChangeProtocolCount(m_ProtocolList.Count);
		}
		else if(gEvent.GetStype() == GSocketEventType.CONNECTION_NEWCONNECT) 
		{
			// The IDs still pending are joined for the log line. For example, a list of [1012,
			// 1029] builds " 1012, 1029,".
			string s = string.Empty;
			foreach(int i in m_ProtocolList)
			{
				s += " " + i + ",";
			}
			Debug.LogError("CONNECTION_NEWCONNECT ChangeProtocolCount:" + m_ProtocolList.Count + "：" + s);
			// On CONNECTION_NEWCONNECT, every pending ID is discarded and the count is reported as
			// 0. Replies to those requests that arrive later find no entry to remove.
			m_ProtocolList.Clear();
			ChangeProtocolCount(m_ProtocolList.Count);
		}
		
		return response;
	}
	
	/// <summary>
	/// 解析得到通用返回对象。
	/// </summary>
	private LResponse BuildResponse(GSocketResponse gResponse) 
	{
		// The protocol code decides both which response class is built and which pending ID is
		// removed. Replies to client requests use the same code as the request's RequestID.
		short stype = gResponse.GetProtocolCode();
		Debug.Log("receive response " + stype);
		GResponse response = null;
		// Only codes listed here produce a response object. Any other code leaves response null,
		// so the method returns null without touching the pending list or raising any event.
		switch (stype) 
		{
			case 2: //RollingMessageStype
				response = new RollingMessageResponse();
				break;
			case 4: //NotifyAddFriendStype
				response = new NotifyAddFriendResponse();
				break;
			case 5: // NotifyDeleteFriendStype
				response = new NotifyDeleteFriendResponse();
				break;
			case 7: // NewMailNotifyStype
				response = new NewMailNotifyResponse();
				break;
			case 8: // BattleResultStype
				response = new BattleResultResponse();
				break;
			case 3: //UpdatePlayerDataStype
				response = new UpdatePlayerDataResponse();
				break;
			case 10: // ArenaBattleResultStype
				response = new ArenaBattleResultResponse();
				break;
			case 2111: // GetCheatListStype
				response = new GetCheatBtnListResponse();
				break;
			case 2000: // RecommendFriendStype
				response = new RecommendFriendResponse();
				break;
			case 12: // NewAlbumStype
				response = new NewAlbumResponse();
				break;
			case 11: // NEW_FRIEND_STYPE
				response = new NewFriendResponse();
				break;
			case 2001: // BuyIAP_STYPE
				response = new BuyIAPResponse();
				break;
			case 3111: // GetGoldFingerTimesStype
				response = new GetGoldFingerTimesResponse();
				break;
			case 13: // TournamentInfoUpdateStype
				response = new TournamentInfoUpdateResponse();
				break;
			case 14: // TournamentResultStype
				response = new TournamentResultResponse();
				break;
			case 15: // RaidBossAppearStype
				response = new RaidBossAppearResponse();
				break;
			case 1016: // BUY_ENERGY_COMMAND_STYPE
				response = new BuyEnergyResponse();
				break;
			// Codes 1025, 1027 and 1028 all build CharacterUpdateResponse. Codes 1010 and 1026
			// share CharacterUpdateWithCharactersResponse, and 1008 and 1009 share
			// SummonCharacterResponse. The type alone therefore does not tell these requests
			// apart.
			case 1025://CHARACTER_SELL_COMMAND_STYPE
				response = new CharacterUpdateResponse();
				break;
			case 1027: //CHARACTER_LEVEL_UP_COMMAND_STYPE
				response = new CharacterUpdateResponse();
				break;
			case 1010: //CHARACTER_EVOLVE_COMMAND_STYPE
				response = new CharacterUpdateWithCharactersResponse();
				break;
			case 1026: //CHARACTER_DEVOUR_COMMAND_STYPE
				response = new CharacterUpdateWithCharactersResponse();
				break;
			case 1028: //CHARACTER_INFUSE_COMMAND_STYPE
				response = new CharacterUpdateResponse();
				break;
			case 1008: //Summon_CHARACTER_COMMAND_STYPE
				response = new SummonCharacterResponse();
				break;
			case 1009: //Summon_Item_COMMAND_STYPE
				response = new SummonCharacterResponse();
				break;
			case 1012: //GET_PLAYER_DATA_COMMAND_STYPE
				response = new GetPlayerDataResponse();
				break;
			case 1022: //LOCK_CHARACTER_COMMAND_STYPE
				response = new LockCharacterResponse();
				break;
			case 1021: //RETIRE_CHARACTER_COMMAND_STYPE
				response = new RetireCharacterResponse();
				break;
			case 1011: //SAVE_FORMATION_COMMAND_STYPE
				response = new SaveFormationResponse();
				break;
			case 1017: //SEND_ORDERS_COMMAND_STYPE
				response = new SendOrdersResponse();
				break;
			case 1013: //SORT_ITEMS_COMMAND_STYPE
				response = new SortItemsResponse();
				break;
			case 1014: //START_BATTLE_COMMAND_STYPE
				response = new StartBattleResponse();
				break;
			case 1018: //WEAR_EQUIPMENT_COMMAND_STYPE
				response = new WearEquipmentResponse();
				break;
                
			case 1029: //GET_DAILY_SIGN_IN_INFO_COMMAND_STYPE
				response = new GetDailySignInInfoResponse();
				break;
			case 1030: //DAILY_SIGN_IN_COMMAND_STYPE
				response = new DailySignInResponse();
				break;
			case 1015: //GET_SIX_MAN_INFO_COMMAND_STYPE
				response = new GetSixManResponse();
				break;
			case 1031: //S START_DAILY_LEVEL_COMMAND_STYPE
				response = new StartDailyLevelResponse();
				break;
			case 1032: //START_PROP_LEVEL_COMMAND_STYPE
				response = new StartPropLevelResponse();
				break;
                
			case 1035: //UNLOCK_PROP_LEVEL_COMMAND_STYPE
				response = new UnlockPropLevelResponse();
				break;
			case 1033: //START_ACTIVITY_LEVEL_COMMAND_STYPE
				response = new StartActivityLevelResponse();
				break;
			case 1040: //SELL_ITEM_COMMAND_STYPE
				response = new SellItemResponse();
				break;
			case 1024: //FORGE_COMMAND_STYPE
				response = new ForgeResponse();
				break;
			case 1041: //REFRESH_ARENA_ENEMY_COMMAND_STYPE
				response = new RefreshArenaEnemyResponse();
				break;
			case 1042: //ATTACK_ARENA_COMMAND_STYPE
				response = new AttackArenaEnemyResponse();
				break;
			case 1043: //BUY_ARENA_COOLING_COMMAND_STYPE
				response = new BuyArenaCoolingResponse();
				break;
			case 1062: //BUY_ARENA_BATTLE_TIMES_COMMAND_STYPE
				response = new BuyArenaBattleTimesResponse();
				break;
			case 1044: //GET_ARENA_RANK_COMMAND_STYPE
				response = new GetArenaRankResponse();
				break;
			case 1063: //ARENA_SHOP_BUY_ITEM_STYPE
				response = new ArenaShopBuyItemResponse();
				break;
			case 1048: //START_INFINITY_BATTLE_COMMAND_STYPE
				response = new StartInfinityBattleResponse();
				break;
			case 1036://UPLOAD_DUNGEON_CHARACTERS_COMMAND_STYPE
				response = new UploadDungeonCharactersResponse();
				break;
			case 1037://START_DUNGEON_BATTLE_COMMAND_STYPE
				response = new StartDungeonBattleResponse();
				break;
			case 1055://OPEN_DUNGEON_CHEST_STYPE
				response = new OpenDungeonChestResponse();
				break;
			case 1056://BUY_DUNGEON_CHEST_STYPE
				response = new BuyDungeonChestResponse();
				break;
			case 1052://BUY_DUNGEON_TREVI_GOODS_STYPE
				response = new BuyDungeonTreviGoodsResponse();
				break;
			case 1049://GET_DUNGEON_MARKET_STYPE
				response = new GetDungeonMarketResponse();
				break;
			case 1046://GET_ARENA_BATTLE_REPORT_COMMAND_STYPE
				response = new GetArenaBattleReportResponse();
				break;
			case 1047://ACHIEVEMENT_GET_AWARDTYPE_COMMAND_STYPE
				response = new AchievementGetAwardResponse();
				break;
			case 1064://DAILY_TASK_GET_AWARD_COMMAND_STYPE
				response = new DailyTaskGetAwardResponse();
				break;
			case 1067://EXIT_DUNGEON_CHEST_COMMAND_STYPE
				response = new ExitDungeonChestResponse();
				break;
			case 1068://EXIT_DUNGEON_TREVI_COMMAND_STYPE
				response = new ExitDungeonTreviResponse();
				break;
			case 1066://GO_INTO_DUNGEON_TREVI_COMMAND_STYPE
				response = new GoIntoDungeonTreviResponse();
				break;
			case 1039://TAKE_OFF_EQUIPMENT_COMMAND_STYPE
				response = new TakeOffEquipmentResponse();
				break;
			case 1075://EQUIPMENT_UPGRADE_COMMAND_STYPE
				response = new EquipmentUpgradeResponse();
				break;
			case 1076://GET_ARENA_ENEMY_FORMATION_COMMAND_STYPE
				response = new GetArenaEnemyFormationResponse();
				break;
			case 1003://GET_MAILS_COMMAND_STYPE
				response = new GetMailsResponse();
				break;
			case 1005://MAIL_AGREE_COMMAND_STYPE
				response = new MailAgreeResponse();
				break;
			case 1077://MAIL_DELETE_COMMAND_STYPE
				response = new MailDeleteResponse();
				break;
			case 1078://QUICK_GET_MAIL_GIFT_COMMAND_STYPE
				response = new QuickGetMailGiftResponse();
				break;
			case 1004://SEND_FRIEND_COMMAND_STYPE
				response = new SendFriendResponse();
				break;
			case 1006://FRIENDS_GET_COMMAND_STYPE
				response = new FriendsGetResponse();
				break;
			case 1007://FRIEND_DELETE_COMMAND_STYPE
				response = new FriendDeleteResponse();
				break;
			case 1079://FRIENDS_SEARCH_COMMAND_STYPE
				response = new FriendsSearchResponse();
				break;
			case 1080://FRIENDS_AGREE_COMMAND_STYPE
				response = new FriendsAgreeResponse();
				break;
			case 1081://FRIEND_QUICK_REJECT_COMMAND_STYPE
				response = new FriendQuickRejectResponse();
				break;
			case 1082://SEND_MAIL_COMMAND_STYPE
				response = new SendMailResponse();
				break;
			case 1065://SYSTEM_ANNOUNCEMENT_STYPE
				response = new SystemAnnouncementResponse();
				break;
			case 1083://QUICK_CLEAR_STYPE
				response = new QuickClearResponse();
				break;
			case 1059://GET_ITEM_MARKET_STYPE
				response = new GetItemMarketResponse();
				break;
			case 1060://UPDATE_ITEM_MARKET_STYPE
				response = new UpdateItemMarketResponse();
				break;
			case 1061://BUY_ITEM_MARKET_STYPE
				response = new BuyItemMarketResponse();
				break;
			case 1084://CHECK_BATTLE_VALID_STYPE
				response = new CheckBattleValidResponse();
				break;
			case 1085://BUY_INFINITY_KEY_COMMAND_STYPE
				response = new BuyInfinityKeyResponse();
				break;
			case 1051://BUY_DUNGEON_MARKET_GOODS_COMMAND_STYPE
				response = new BuyDungeonMarketGoodsResponse();
				break;
			case 1050://REFRESH_DUNGEON_MARKET
				response = new RefreshDungeonMarketResponse();
				break;
			case 1088://SET_TUTORIAL_COMMAND_STYPE
				response = new SetTutorialResponse();
				break;
			case 1002://SET_PLAYER_NAME_COMMAND_STYPE
				response = new SetPlayerNameCommandResponse();
				break;
			case 1038://FIRST_CHARACTER_COMMAND_STYPE
				response = new FirstCharacterResponse();
				break;
			case 1111://SEND_C_COMMAND_STYPE
				response = new SendCheatResponse();
				break;
			case 1087://REFRESH_ARENA_MARKET_COMMAND_STYPE
				response = new RefreshArenaMarketResponse();
				break;
			case 1086://GET_ARENA_MARKET_STYPE
				response = new GetArenaMarketResponse();
				break;
			case 1058://USE_ITEM_TYPE
				response = new UseItemResponse();
				break;
			case 1089://GET_TARGET_CHARACTER_TYPE
				response = new GetTargetCharacterResponse();
				break;
			case 1090://MAIL_ITEM_INFO_TYPE
				response = new MailItemInfoResponse();
				break;
			case 1045://ARENA_REWARD_COMMAND_STYPE
				response = new ArenaRewardResponse();
				break;
			case 1019://BUY_CHARACTER_GRID_COMMAND_STYPE
				response = new BuyCharacterGridResponse();
				break;
			case 1020://BUY_ITEM_GRID_COMMAND_STYPE
				response = new BuyItemGridResponse();
				break;
			case 1091://GOLD_EXCHANGE_COMMAND_STYPE
				response = new GoldExchangeResponse();
				break;
			case 1092://GET_IAP_GIFTS_INFO_COMMAND_STYPE
				response = new GetIAPGiftsInfoResponse();
				break;
			case 1093://START_MAIN_CHARACTER_BATTLE_COMMAND_STYPE
				response = new StartMainCharacterBattleResponse();
				break;
			case 1095://BEGIN_CHALLENGE_COMMAND_STYPE
				response = new BeginChallengeResponse();
				break;
			case 1096://END_CHALLENGE_COMMAND_STYPE
				response = new EndChallengeResponse();
				break;
			case 1094://REFRESH_CHALLENGE_DATA_COMMAND_STYPE
				response = new RefreshChallengeDataResponse();
				break;
			case 1097://START_IN_FIEND_BATTLE_COMMAND_STYPE
				response = new StartInFiendBattleResponse();
				break;
			case 1098://FIEND_MARKET_COMMAND_STYPE
				response = new FiendMarketResponse();
				break;
			case 1071://SEVEN_DAY_GET_AWARD_COMMAND_STYPE
				response = new SevenDayGetAwardResponse();
				break;
			case 1099://START_TASK_GET_AWARD_COMMAND_STYPE
				response = new StartTaskGetAwardResponse();
				break;
			case 1103://GET_TOURNAMENT_RANK_COMMAND_STYPE
				response = new GetTournamentRankResponse();
				break;
			case 1100://GET_TOURNAMENT_RIVAL_COMMAND_STYPE
				response = new GetTournamentRivalResponse();
				break;
			case 1105://GET_FRIEND_TOURNAMENT_RANK_COMMAND_STYPE
				response = new GetFriendTournamentRankResponse();
				break;
			case 1101://BUY_TOURNAMENT_BATTLE_TIMES_COMMAND_STYPE
				response = new BuyTournamentBattleTimesResponse();
				break;
			case 1102://TOURNAMENT_WEEK_REWARD_COMMAND_STYPE
				response = new TournamentWeekRewardResponse();
				break;
			case 1106://GET_TOURNAMENT_DATA_COMMAND_STYPE
				response = new GetTournamentDataResponse();
				break;
			case 1107://GET_GACHA_COMMAND_STYPE
				response = new GetGachaResponse();
				break;
			case 1108://BUY_GACHA_COMMAND_STYPE
				response = new BuyGachaResponse();
				break;
			case 1109://BANNER_COMMAND_STYPE
				response = new BannerResponse();
				break;
			case 1110://DATA_RESET_COMMAND_STYPE
				response = new DataResetResponse();
				break;
			case 1112://WEEKLY_TASK_GET_AWARD_COMMAND_STYPE
				response = new WeeklyTaskGetAwardResponse();
				break;
			case 1113://TRY_REFRESH_DAILY_TASKS_COMMAND_STYPE
				response = new TryRefreshDailyTasksResponse();
				break;
			case 1115://SET_VOLUNTEER_COMMAND_STYPE
				response = new SetVolunteerResponse();
				break;
			case 1116://PUSH_SETTING_COMMAND_STYPE
				response = new PushSettingResponse();
				break;
			case 1117://ENERGY_SHOP_BUY_ITEM_COMMAND_STYPE
				response = new EnergyShopBuyItemResponse();
				break;
			case 1122://EVENT_SHOP_BUY_ITEM_COMMAND_STYPE
				response = new EventShopBuyItemResponse();
				break;
			case 1120://DUNGEON_EVENT_SHOP_BUY_ITEM_COMMAND_STYPE
				response = new DungeonEventShopBuyItemResponse();
				break;
			case 1121://GET_EVENT_MARKET_COMMAND_STYPE
				response = new GetEventMarketResponse();
				break;
			case 1123://GET_ENERGY_MARKET_COMMAND_STYPE
				response = new GetEnergyMarketResponse();
				break;
			case 1118://UPLOAD_DUNGEON_ACTIVITY_CHARACTERS_COMMAND_STYPE
				response = new UploadDungeonActivityCharactersResponse();
				break;
			case 1119://START_DUNGEON_BATTLE_ACTIVITY_COMMAND_STYPE
				response = new StartDungeonBattleActivityResponse();
				break;
			case 1124://PROP_LOCK_DAILY_LEVEL_COMMAND_STYPE
				response = new PropLockDailyLevelResponse();
				break;
			case 1125://EXIT_DUNGEON_ACTIVITY_CHEST_COMMAND_STYPE
				response = new ExitDungeonActivityChestResponse();
				break;
			case 1126://EXIT_DUNGEON_ACTIVITY_TREVI_COMMAND_STYPE
				response = new ExitDungeonActivityTreviResponse();
				break;
			case 1127://ENTER_DUNGEON_ACTIVITY_TREVI_COMMAND_STYPE
				response = new EnterDungeonActivityTreviResponse();
				break;
			case 1128://BUY_DUNGEON_ACTIVITY_TREVI_GOODS_COMMAND_STYPE
				response = new BuyDungeonActivityTreviGoodsResponse();
				break;
			case 1104://CLEAR_DUNGEON_FORMATION_COMMAND_STYPE
				response = new ClearDungeonFormationResponse();
				break;
			case 1129://RESET_DUNGEON_ACTIVITY_COMMAND_STYPE
				response = new ResetDungeonActivityResponse();
				break;
			case 1130://RECEIVE_TOURNAMENT_FIRST_REWARD_COMMAND_STYPE
				response = new ReceiveTournamentFirstRewardResponse();
				break;
			case 1131://GET_CUMULATIVE_COST_REWARD_COMMAND_STYPE
				response = new CumulativeCostRewardResponse();
				break;
			case 1132://GET_CUMULATIVE_PURCASE_REWARD_COMMAND_STYPE
				response = new CumulativePurchaseRewardResponse();
				break;
			case 1070://GET_LEVEL_REWARD_COMMAND_STYPE
				response = new GetLevelRewardResponse();
				break;
			case 1134://GET_COLLECTION_MARKET_COMMAND_STYPE
				response = new GetCollectionMarketResponse();
				break;
			case 1133://COLLECTION_SHOP_BUY_ITEM_COMMAND_STYPE
				response = new CollectionShopBuyItemResponse();
				break;
			case 1135://GET_COLLECTION_ALL_COMMAND_STYPE
				response = new GetCollectionAllResponse();
				break;
			case 1136://GET_COLLECTION_REWARD_COMMAND_STYPE
				response = new GetCollectionAllRewardResponse();
				break;
			case 1137://GET_COLLECTION_PERSONAL_REWARD_COMMAND_STYPE
				response = new GetCollectionPersonalRewardResponse();
				break;
			case 1138://GET_COLLECTION_SELF_RANK_COMMAND_STYPE
				response = new GetCollectionSelfRankResponse();
				break;
			case 1139://GET_COLLECTION_TOP_RANK_COMMAND_STYPE
				response = new GetCollectionTopRankResponse();
				break;
			case 1140://REFRESH_IAP_COMMAND_STYPE
				response = new RefreshIAPCommandResponse();
				break;
			case 1145://RAID_EQUIPMENT_UPGRADE_STYPE
				response = new RaidEquipmentUpgradeResponse();
				break;
			case 1146://RAID_EQUIPMENT_RESET_VALUE
				response = new RaidEquipmentResetValueResponse();
				break;
			case 1141: //GET_RAID_BOSS_LIST_COMMAND_STYPE
				response = new GetRaidBossListResponse();
				break;
			case 1142: //GET_RAID_BOSS_INFO_COMMAND_STYPE
				response = new GetRaidBossInfoResponse();
				break;
			case 1143: //START_RAID_BOSS_BATTLE_COMMAND_STYPE
				response = new StartRaidBossBattleResponse();
				break;
			case 1144: //RECEIVE_RAID_BOSS_REWARD_COMMAND_STYPE
				response = new ReceiveRaidBossRewardResponse();
				break;
			case 1147: //ITEM_TRANSLATE_COMMAND_STYPE
				response = new ItemTranslateResponse();
				break;
			case 1148: //FORGE_NEW_COMMAND_STYPE
				response = new ForgeNewResponse();
				break;
			case 1149: //BUY_DAILY_LEVEL_TIMES_COMMAND_STYPE
				response = new BuyDailyLevelTimesResponse();
				break;
			case 1201: //SUBMIT_REDEEM_CODE_STYPE
				response = new SubmitRedeemCodeResponse();
				break;
		}
		// Bookkeeping happens before the error check, so a reply that carries an error still
		// clears its request from the pending list.
		if (response != null)
		{
			// List.Remove takes out only the first matching entry. For example, pending [1012,
			// 1012, 1029] with a 1012 reply becomes [1012, 1029] and reports 2. A code with no
			// entry leaves the list unchanged, but the count is still re-reported.
			if(m_ProtocolList.Contains((int)stype)) {
				m_ProtocolList.Remove((int)stype);
			}
			ChangeProtocolCount(m_ProtocolList.Count);
			
			// The first int of every recognised reply is read as an error code. Zero or a negative
			// value counts as success.
			int errorCode = gResponse.GetInt(0);
			// When the code is positive, the error is announced and the caller receives null
			// instead of a response. For example, a reply whose first int is 3 raises
			// onProtocolError(3) and returns nothing to PopResponse's caller.
			if(errorCode > 0) {
				if(onProtocolError != null) {
					onProtocolError(errorCode);
				}
				return null;
			}
			
			// Only successful replies get their raw GSocketResponse attached. Response classes
			// read their own fields from it.
			response.SocketResponse = gResponse;
			return response;
		}
		// This is reached only for codes the switch does not know.
		return null;
	}
	
	/// <summary>
	/// 修改协议计数.
	/// </summary>
	private void ChangeProtocolCount(int count)
	{
		// This is the single place both kinds of count report are raised. Callers always pass the
		// absolute list size, or the initial 1, rather than a change.
		if(onProtocolCountChange != null) {
			onProtocolCountChange(count);
		}
	}
}
