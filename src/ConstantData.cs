/*
 * Holds the game's fixed values in one class: object tags, battle and formation type codes, audio
 * resource paths, scene names, configuration lookup keys, color codes and integer ID sets, plus
 * server, device and path settings that start at defaults. const members are copied into calling
 * code at compile time, while the static fields are set once, in the order written, the first time
 * any non-const member of the class is used. Those static fields can be reassigned at runtime. A
 * few stateless helpers turn enum values into sprite names or localized text, wrap text in color
 * tags, pass device details through from SimpleFramework.AppConst and create the documents folder
 * on demand. The helpers share no state and can be called in any order.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 不会更改的数据放这儿
/// </summary>
public class ConstantData
{
	/// <summary>
	/// Unity matches tags by exact text, so each string here has to equal a tag defined in the
	/// project's tag list, and renaming one needs the same change there.
	/// </summary>
	public const string TAG_BUILDING_DUNGEON = "Building_Dungeon";
	public const string TAG_BUILDING_UNLIMIT = "Building_Unlimit";
	public const string TAG_BUILDING_ARENA = "Building_Arena";
	public const string TAG_BUILDING_DRAWCARD = "Building_DrawCard";
	public const string TAG_BUILDING_MAIN_TASK = "Building_MainTask";
	public const string TAG_BUILDING_FORMATION = "Building_Formation";
	public const string TAG_BUILDING_SMITHY = "Building_Smithy";
	public const string TAG_BUILDING_DAILY = "Building_Daily";
	public const string TAG_BUILDING_MAILBOX = "Building_MailBox";
	public const string TAG_BUILDING_SHOP = "Building_Shop";
	public const string TAG_BUILDING_CHALLENGE_ARENA = "Building_ChallengeArena";
	/// <summary>
	/// This is the only tag in the group that starts with "Effect_" rather than "Building_", so a
	/// check on the "Building_" prefix alone will not match it.
	/// </summary>
	public const string TAG_EFFECT_MAILBOX = "Effect_MailBox";

	/// <summary>
	/// These four tags have no prefix, unlike the building tags above them.
	/// </summary>
	public const string TAG_UI_ROOT = "UIRoot";
	public const string TAG_SCENE = "Scene";
	public const string TAG_UI_MASK = "UIMask";
	public const string TAG_FORMATION = "Formation";

	/// <summary>
	/// 场景地图关卡标签
	/// </summary>
	public const string TAG_MAP_REGIONS = "Map_Regions";

	/// <summary>
	/// 地下城关卡进度保存倍数
	/// </summary>
	public const int DungeonStateSaveZoomValue = 10000;

	/// <summary>
	/// 地下城敌人能力提高选项放大倍数
	/// </summary>
	public const int DungeonEnemyAbilityUpZoomValue = 1000;
	/// <summary>
	/// 无限副本衰弱选项放大倍数
	/// </summary>
	public const int InfinityWeaken_ZoomValue = 1000;

	/// <summary>
	/// 挑战竞技场难度放大倍数
	/// </summary>
	public const int Challenge_ZoomValue = 1000;


	#region 战斗类型

	/// <summary>
	/// 非战斗
	/// </summary>
	public const int BT_NoBattle = 0;

	/// <summary>
	/// 主线战斗
	/// </summary>
	public const int BT_PlotlineBattle = 1;

	/// <summary>
	/// 日常副本战斗
	/// </summary>
	public const int BT_DailyBattle = 2;

	/// <summary>
	/// Battle types are grouped in bands rather than numbered densely: 0–4, 11–12, 21, 30–32, 41,
	/// 51–54, 60, 70–73 and 100. Do not use these values as array indices.
	/// </summary>
	public const int BT_PropBattle = 3;

	public const int BT_ActivityBattle = 4;

	public const int BT_ArenaNPCBattle = 11;

	public const int BT_ArenaPlayerBattle = 12;

	public const int BT_InfinityBattle = 21;

	public const int BT_DungeonBattle = 31;

    /// <summary>
    /// This is declared after BT_DungeonBattle but is one lower (30 against 31). Declaration order
    /// here is not numeric order, so a range test such as "value &gt;= 31" leaves this type out.
    /// </summary>
    public const int BT_DungeonActivityBattle = 30;

	public const int BT_MainCharacterBattle = 32;

	/// <summary>
	/// The value 41 is separate from BT_PlotlineBattle (1), so an equality test against
	/// BT_PlotlineBattle alone does not match battles started from the smithy.
	/// </summary>
	public const int BT_PlotlineBattleFromSmithy = 41;

	/// <summary>
	/// The four teaching types use consecutive values 51 to 54, from the demo through the three
	/// plotline teaching battles.
	/// </summary>
	public const int BT_TeachDemo = 51;

	public const int BT_PlotlineTeachOne = 52;

	public const int BT_PlotlineTeachTwo = 53;

	public const int BT_PlotlineTeachThree = 54;

	/// <summary>
	/// 挑战竞技场
	/// </summary>
	public const int BT_ChallengeArena = 60;
	/// <summary>
	/// 充满之怪物
	/// </summary>
	public const int BT_FiendBattle = 70;
    /// <summary>
    /// 断头台NPC：
    /// </summary>
    public const int BT_TournamentNpcBattle = 71;
    /// <summary>
    /// 断头台玩家
    /// </summary>
    public const int BT_TournamentPlayerBattle = 72;
    /// <summary>
    /// Raid boss
    /// </summary>
    public const int BT_RaidBossBattle = 73;

    /// <summary>
    /// 本地做战斗
    /// </summary>
    public const int Bt_LocalTest = 100;

    /// <summary>
    /// 当回合数超过同步服务器之后，每回合战力上升值
    /// </summary>
    public const int BOSS_SCALE = 1;

    /// <summary>
    /// 游戏快进倍数
    /// </summary>
    public const float GameTimeScale = 1.4f;
	#endregion

	#region 阵型类型
	/// <summary>
	/// 一般阵形 充满、断头台、天塔和战斗进行时
	/// </summary>
	public const int Formation_Normal = 0;

	/// <summary>
	/// 前线阵形
	/// </summary>
	public const int Formation_Dungeon = 1;

	/// <summary>
	/// 防守阵形
	/// </summary>
	public const int Formation_Arena_Defence = 2;

	/// <summary>
	/// 进攻阵形(目前斗技场和阵形界面通用)
	/// </summary>
	public const int Formation_Arena_Attack = 3;

	/// <summary>
	/// Formation types 0 to 9 form an unbroken run, so together they give ten distinct codes, and
	/// the next free value is 10.
	/// </summary>
	public const int Formation_Fiend = 4;

    public const int Formation_Tournament = 5;

	public const int Formation_Dungeon_Event = 6;

	public const int Formation_Infinity = 7;

	/// <summary>
	/// Formation_MainCharacter (8) and Formation_RaidBoss (9) close the run that Formation_Normal
	/// (0) starts.
	/// </summary>
	public const int Formation_MainCharacter = 8;
    /// <summary>
    /// RaidBossAttack
    /// </summary>
    public const int Formation_RaidBoss = 9;

    #endregion
    #region 细碎数值
    /// <summary>
    /// The Trevi codes run from 1 to 11 without gaps. Trevi_SingleDodgeUp (10) is also placed by
    /// name into HEXIE_HELPIMG, so renumbering it changes that set as well.
    /// </summary>
    public const int Trevi_SingeleRestore = 1;
	public const int Trevi_AllRestore = 2;
	public const int Trevi_SingleRevive = 3;
	public const int Trevi_AllAttackUp = 4;
	public const int Trevi_AllDefenceUp = 5;
	public const int Trevi_AllInteUp = 6;
	public const int Trevi_AllResistanceUp = 7;
	public const int Trevi_AllSpeedUp = 8;
	public const int Trevi_SingleMpUp = 9;
	public const int Trevi_SingleDodgeUp = 10;
	/// <summary>
	/// The last Trevi code, 11, equals the literal 11 that HEXIE_HELPIMG also contains.
	/// </summary>
	public const int Trevi_SingleCriticalRateUp = 11;
	#endregion
	#region 道具类型

    /// <summary>
    /// 强化素材
    /// </summary>
    public const byte ITEMTYPE_ENCHANTUP_MATERIAL = 15;


    #endregion

    #region 音效相关
    /// <summary>
    /// This is only the shared prefix. The full paths below are written out as literals instead of
    /// being built from it, so changing SoundPath moves none of them.
    /// </summary>
    public const string SoundPath = "Audio/";
	public const string SoundDebuffFire = "Audio/E8"; //火烧音效
	public const string SoundDebuffPosion = "Audio/E9"; //中毒音效
	public const string SoundMiss = "Audio/E65"; //miss 音效
	/// <summary>
	/// The two button sounds sit directly under "Audio/", not in the UISFX folder that
	/// UISFX_Button_Click uses.
	/// </summary>
	public const string SoundBfail = "Audio/button_fail";
	public const string SoundBsucc = "Audio/button_success";
	/// <summary>
	/// Folder paths end in a slash, so a caller can append a file name directly. STORYSFXPath, for
	/// example, equals CASTSFXPath + "Story/", giving "Audio/CASTSFX/Story/".
	/// </summary>
	public const string CASTSFXPath = "Audio/CASTSFX/";
	public const string STORYSFXPath = "Audio/CASTSFX/Story/";
	public const string CharEDUSFXPath = "Audio/CASTSFX/Manual/";
	/// <summary>
	/// Each BGM_ constant equals BGMPath followed by a clip name, e.g. BGMPath + "City" gives
	/// BGM_City. None of the paths carries a file extension.
	/// </summary>
	public const string BGMPath = "Audio/BGM/";
	public const string BGM_City = "Audio/BGM/City"; //city背景音乐
	public const string BGM_DrawCard = "Audio/BGM/DrawCard";
	public const string BGM_MainQuest = "Audio/BGM/MainQuest";
	public const string BGM_Dungeon = "Audio/BGM/Dungeon";
	/// <summary>
	/// Every UISFX_ constant repeats this folder prefix as literal text. A changed folder has to be
	/// edited in each of them.
	/// </summary>
	public const string UISFXPath = "Audio/UISFX/";
	public const string UISFX_Button_Click = "Audio/UISFX/Button_Click";
	public const string UISFX_Menu_Close_Click = "Audio/UISFX/ME4";
	public const string UISFX_Building_Click = "Audio/UISFX/ME5";
	public const string UISFX_Menu_Open = "Audio/UISFX/ME6";
	public const string UISFX_WearEquipment = "Audio/UISFX/ME7";
	public const string UISFX_Get_Item = "Audio/UISFX/ME8";
	public const string UISFX_MakeEquipment = "Audio/UISFX/ME10";
	public const string UISFX_EnterGame = "Audio/UISFX/ME11";
	public const string UISFX_FinishQuest = "Audio/UISFX/ME13";
	public const string UISFX_GetMoney = "Audio/UISFX/ME18";
	public const string UISFX_Evolve = "Audio/UISFX/ME20";
	public const string UISFX_SignIn = "Audio/UISFX/ME21";
	public const string UISFX_LevelUp = "Audio/UISFX/ME22";
	public const string UISFX_PlusUp = "Audio/UISFX/ME23";
	public const string UISFX_EnchantUp = "Audio/UISFX/ME24";
	public const string UISFX_GetGift = "Audio/UISFX/ME27";
	public const string UISFX_GetNewCharacter = "Audio/UISFX/ME28";

	#endregion
	#region 场景名称
	/// <summary>
	/// Scene names are matched by exact text when a scene is loaded. Several do not follow the
	/// "Level_" pattern, so a check on that prefix misses them.
	/// </summary>
	public const string LEVEL_CITY = "main_1_xiaoguai";
	public const string LEVEL_SELECTMAINCHARACTER = "juesexuanze";
	public const string LEVEL_MAP = "Level_map";
	public const string LEVEL_FORMATION = "Level_zhengbei";
	/// <summary>
	/// LEVEL_DRAWCARD and LEVEL_GACHA hold the same string, so both load one scene and a string
	/// comparison cannot tell them apart.
	/// </summary>
	public const string LEVEL_DRAWCARD = "Level_zhaohuan2_new";
	public const string LEVEL_SMITHY = "Level_duanzaotai";
	public const string LEVEL_1ST_BATTLEFIELD = "Level_jiaoxueguan";
	public const string LEVEL_DEMO = "Level_caihong";
	public const string LEVEL_INFINITY = "Level_Infinity";
	public const string LEVEL_GACHA = "Level_zhaohuan2_new";
	/// <summary>
	/// LEVEL_STORY_START has no "Level_" prefix, unlike the four numbered tutorial scenes after it.
	/// </summary>
	public const string LEVEL_STORY_START = "TutorialStoryStart";
	public const string LEVEL_STORY1 = "Level_TutorialStory1";
	public const string LEVEL_STORY2 = "Level_TutorialStory2";
	public const string LEVEL_STORY3 = "Level_TutorialStory3";
	public const string LEVEL_STORY4 = "Level_TutorialStory4";
	public const string LEVEL_STORY_KuangDong = "Level_TutorialStory_KuangDong";

	//载入场景的名称，避免错误的名称搞错无法打开
	public static string LoginScene = "Loading_donghua";

	//记录NotAssetBundle的场景名称
	public static string[] NotUseAssetBundleSceneName = new string[]
	{
		LoginScene,
	};

	#endregion

	#region Lifetime标签
	/// <summary>
	/// Each lifetime value is its own power of two, so it takes its own bit. A combined value of 5
	/// would hold the bits for 1 and 4.
	/// </summary>
	public const long LIFETIME_FIRST_CHARACTER = 1L;
	public const long LIFETIME_GUIDE_LEVEL_REWARD = 2L;
	/// <summary>
	/// The next free bit after 4 is 8. Reusing 1, 2 or 4 would make two flags share one bit.
	/// </summary>
	public const long LIFETIME_INFINITY_FIRST_DEFEAT = 4L;
	#endregion

	#region MapContral
	/// <summary>
	/// 地区数量做边界检查
	/// </summary>
	public const int REGION_NUM = 15;
	/// <summary>
	/// The open-region count is set equal to REGION_NUM, so both are 15. A bounds check using
	/// either value gives the same limit.
	/// </summary>
	public const int REGION_OPENNUM = 15;
	/// <summary>
	/// CHAPTER_NUM_IN_STAGE and Normal_Level_Num_In_Chapter both hold 4, but they are separate
	/// constants and can be changed independently.
	/// </summary>
	public const int CHAPTER_NUM_IN_STAGE = 4;

	/// <summary>
	/// 普通关卡数结构为3+2+4+2
	/// </summary>
	public const int Normal_Level_Num_In_Chapter = 4;

	/// <summary>
	/// The array holds 27 scene names, with LEVEL_1ST_BATTLEFIELD at index 0 and LEVEL_DEMO at
	/// index 14. Inserting or reordering entries shifts every later index. The array is static and
	/// not readonly, so its elements can also be replaced at runtime.
	/// </summary>
	public static string[] levelName = new string[]
	{
		LEVEL_1ST_BATTLEFIELD,
		"Level_shamo",
		"Level_xuedi",
		"Level_senlin",
		"Level_yiji",
		"Level_jiaotang",
		"Level_mudi",
		"Level_huanggong_01",
		"Level3_01",
		"Level_hebian",
		"Level_xiagu",
		"Level_zhaoze",
		"Level_shendian",
		"Level_feicheng",
		LEVEL_DEMO,
		"Level_pvp_new",
		"Level_tongtianta_room_01",
		"Level_xingkong",
		"Level_gebulin",
		"Level_baoshikuangdong",
		"Level_migong",
		"digong_battle_01",
		"digong_battle_02",
		"huoyanboss",
		"zhangyuboss",
		"shamoboss",
		"fengxiboss",
	};

	/// <summary>
	/// 记录每篇章每页的X坐标
	/// </summary>
	public static float[] chapterX = new float[]
	{
		130f,
		130f,
		130f,
		55f,
		55f,
		55f,
        -30f,
        -30f,
        -30f,
		-125f,
		-125f,
		-125f,
		-212f,
		-212f,
        -212f
	};
	#endregion

	#region 配置数值变量名称
	/// <summary>
	/// Each Frm_ field holds the key used to read one configuration value. Fields are static rather
	/// than const, so they can be reassigned. The key text, not the field name, decides what is
	/// read: Frm_ArenaRankListNum reads "arena_list".
	/// </summary>
	public static string Frm_TournamentMaxTimes = "tournament_max_times";

	public static string Frm_TournamentRecoverTime = "tournament_recovery_time";

	public static string Frm_TournamentMaxBuyTimes = "tournament_max_buy_times";

	public static string Frm_TournamentBuyPrice = "tournament_buy_price";

	public static string Frm_ArenaCooling = "arena_cooling";

	public static string Frm_ArenaMaxTimes = "arena_max_times";

	public static string Frm_ArenaMaxBuyTimes = "arena_max_buy_times";

	public static string Frm_ArenaBuyNum = "arena_buy_num";

	public static string Frm_ArenaBuyPrice = "arena_buy_price";

	public static string Frm_ArenaRecoverTime = "arena_recovery_time";

	public static string Frm_Arena_Refresh = "arena_refresh";

	public static string Frm_ArenaCoolingBoost = "arena_cooling_boost";

	public static string Frm_ArenaRankListNum = "arena_list";

	public static string Frm_ArenaMarketRefreshPrice = "arena_market_refresh_price";

	public static string Frm_ArenaMarketRefreshTime = "arena_market_refresh_time";

	public static string Frm_ArenaRewardTime = "arena_reward_time";

	public static string Frm_CharacterAttr = "character_attr";

	public static string Frm_Energy = "energy";

	public static string Frm_EnergyRe = "energy_re";

	/// <summary>
	/// This key is just "price", with no module prefix, unlike the other energy keys around it.
	/// </summary>
	public static string Frm_PriceBuyEnergy = "price";

	public static string Frm_Max_Buy_Energy = "max_buy_energy";

	public static string Frm_Energy_Repoint = "energy_repoint";

	public static string Frm_InfinityMax = "infinity_max";

	public static string Frm_InfinityDiffLoseMaxCount = "infinity_diff_lose_max_count";

	public static string Frm_InfinityDiffLoseCount = "infinity_diff_lose_count";

	public static string Frm_InfinityRecoveryTime = "infinity_recovery_time";

	public static string Frm_InfinityMaxBuyTimes = "infinity_max_buy_times";

	public static string Frm_InfinityBuyPrice = "infinity_buy_price";

	public static string Frm_InfinityBuyNum = "infinity_buy_num";

	public static string Frm_InfinityDiffDecrease = "infinity_diff_decrease";

	public static string Frm_DungeonRefreshTime = "dungeon_refresh_time";

	/// <summary>
	/// The field says Market while the key says "dungeonshop", and the key text is what is matched.
	/// </summary>
	public static string Frm_DungeonMarketRefreshTime = "dungeonshop_refresh_time";

	/// <summary>
	/// Chest keys ("chest_times", "chest_price") do not contain "dungeon", even though the fields
	/// do.
	/// </summary>
	public static string Frm_DungeonChestMaxCount = "chest_times";

	public static string Frm_DungeonChestPrice = "chest_price";

	public static string Frm_DungeonRefreshShopPrice = "dungeonshop_refresh_price";

	public static string Frm_DungeonShopsRefreshItemNum = "dungeonshop_refresh_item_num";

	public static string Frm_Hero_Base = "hero_base";

	public static string Frm_Hero_Max = "hero_max";

	public static string Frm_Hero_Price = "hero_price";

	public static string Frm_Hero_Add = "hero_add";

	public static string Frm_Item_Base = "item_base";

	public static string Frm_Item_Max = "item_max";

	public static string Frm_Item_Price = "item_price";

	public static string Frm_Item_Add = "item_add";

	/// <summary>
	/// The friend and stranger point fields read the keys "friend_gold" and "stranger_gold".
	/// </summary>
	public static string Frm_Friend_Pt = "friend_gold";

	public static string Frm_Strange_Pt = "stranger_gold";

	public static string Frm_Attacker_Calculated_Attack = "attacker_calculated_attack"; //攻击方计算攻击力     

	public static string Frm_Defender_Calculated_Defence = "defender_calculated_defence"; //防御方计算防御力

	public static string Frm_Defender_Defence_Penetrated = "defender_defence_penetrated";//防御力穿透 后1000         

	public static string Frm_Base_Damage = "base_damage";

	public static string Frm_Skill_Damage = "skill_damage";

	public static string Frm_Skill_Healing = "skill_healing";

	public static string Frm_Init_Character_Id = "init_character_id"; 	//初始角色ID

	public static string Frm_Init_Character_Num = "init_character_num";	//初始角色数量

	#region 战斗新属性
	/// <summary>
	/// 暴击率
	/// </summary>

	public static string Frm_Crit_Chance = "crit_chance";
	/// <summary>
	/// 暴击伤害       
	/// </summary>

	public static string Frm_Crit_Damage = "crit_damage";
	/// <summary>
	/// 命中率
	/// </summary>

	public static string Frm_Hit_Chance = "hit_chance";
	/// <summary>
	/// 物理穿透，如果防御方M_Def-攻击方M_Def_Penetration<0则M_Def_Penetration=防御方M_Def,本公式的物理指附魔的5个角色属性
	/// </summary>

	public static string Frm_Def_Penetration = "def_penetration";
	/// <summary>
	/// 魔法穿透，如果防御方M_Res-攻击方M_Res_Penetration<0则M_Res_Penetration=防御方M_Res,本公式的魔法指附魔的5个角色属性
	/// </summary>

	public static string Frm_Res_Penetration = "res_penetration";
	/// <summary>
	/// 以攻击方属性计算伤害
	/// </summary>
	public static string Frm_Earth_Boost = "earth_boost";
	/// <summary>
	/// 以攻击方属性计算伤害
	/// </summary>
	public static string Frm_Water_Boost = "water_boost";
	/// <summary>
	/// 以攻击方属性计算伤害
	/// </summary>
	public static string Frm_Fire_Boost = "fire_boost";
	/// <summary>
	/// 以攻击方属性计算伤害
	/// </summary>
	public static string Frm_Air_Boost = "air_boost";
	/// <summary>
	/// 以攻击方属性计算伤害
	/// </summary>
	public static string Frm_Light_Boost = "light_boost";
	/// <summary>
	/// 以攻击方属性计算伤害
	/// </summary>
	public static string Frm_Darkness_Boost = "darkness_boost";
	/// <summary>
	/// Each key below repeats its field name in lower case with underscores, e.g. Frm_Start_Shield
	/// reads "start_shield".
	/// </summary>
	public static string Frm_Debuff_Resistance = "debuff_resistance";
	public static string Frm_Skill_Healing_Effect = "skill_healing_effect";
	public static string Frm_Healing_Effect = "healing_effect";
	public static string Frm_Start_Shield = "start_shield";
	public static string Frm_Drain = "drain";
	public static string Frm_Thorns_Damage = "thorns_damage";
	public static string Frm_S_M_L_Range_Damage_Reduce = "s_m_l_range_damage_reduce";
	public static string Frm_A_Range_Damage_Reduce = "a_range_damage_reduce";
	public static string Frm_Skill_Cost_Reduce = "skill_cost_reduce";
	/// <summary>
	/// The two exp transfer scale keys differ only in their "equip" and "character" prefixes.
	/// </summary>
	public static string Frm_Equip_Exp_Transfer_Scale = "equip_exp_transfer_scale";
	public static string Frm_Character_Exp_Transfer_Scale = "character_exp_transfer_scale";
	/// <summary>
	/// 1 颗觉醒石头时几个颗加钱
	/// </summary>
	public static string Frm_AwakenType_1_Plus_Money = "awakentype_1_plus_money";
	/// <summary>
	/// The awaken money keys follow the pattern "awakentype_N_plus_money" for N from 1 to 5,
	/// matching the field numbers.
	/// </summary>
	public static string Frm_AwakenType_2_Plus_Money = "awakentype_2_plus_money";
	public static string Frm_AwakenType_3_Plus_Money = "awakentype_3_plus_money";
	public static string Frm_AwakenType_4_Plus_Money = "awakentype_4_plus_money";
	public static string Frm_AwakenType_5_Plus_Money = "awakentype_5_plus_money";

	/// <summary>
	///沉睡石ID
	/// </summary>

	public static string Frm_Awaken_Stone = "plus_awaken_stone";
	/// <summary>
	/// 扫荡券的道具ID
	/// </summary>
	public static string Frm_Sweep_Ticket = "sweep_ticket";
	/// <summary>
	/// Frm_Plus_Card and the keys after it are read by their exact text, including the spelling
	/// inside each key.
	/// </summary>
	public static string Frm_Plus_Card = "plus_card";
	public static string Frm_Plus_Character_Max_Lv_Up = "plus_charactor_max_lv_up";
	public static string Frm_Enchant_Hp_Factor = "enchant_hp_factor";
	public static string Frm_Weekly_Task_Refresh_Week = "weekly_task_refresh_week";
	public static string Frm_Weekly_Task_Refresh_Time = "weekly_task_refresh_time";
	public static string Frm_Daily_Task_Refresh_Time = "daily_task_refresh_time";
	public static string Frm_Item_Market_Refresh_Price = "item_market_refresh_price";

	/// <summary>
	/// This is the only limit-package key in this group.
	/// </summary>
	public static string Frm_Limit_Package_Refresh_Time = "limit_package_refresh_time";
	/// <summary>
	/// 技能能量的初始现值(百分比)
	/// </summary>
	public static string Frm_Init_Start_Mana = "init_start_mana";
	/// <summary>
	/// 受击后回的能量
	/// </summary>

	public static string Frm_Mana_Rev_On_Hit = "mana_rev_on_hit";
	/// <summary>
	/// 充能效果加成(暂缺)
	/// </summary>
	public static string Frm_Crit_Mana_Rev = "crit_mana_rev";
	/// <summary>
	/// 击杀后回的能量(暂缺)
	/// </summary>
	public static string Frm_Mana_Rev_On_Defeat = "mana_rev_on_defeat";
	/// <summary>
	/// 出手后回的能量
	/// </summary>
	public static string Frm_Mana_Rev_On_Attack = "mana_rev_on_attack";
	/// <summary>
	/// 战斗最大回合数
	/// </summary>
	public static string Frm_Battle_Max_Turn = "battle_max_turn";

	/// <summary>
	/// 二段被动技需要的角色等级
	/// </summary>
	public static string Frm_Second_P_Skill_Unlock_Plus_Lv = "second_p_skill_unlock_plus_lv";
	/// <summary>
	/// 三段被动技需要的角色等级
	/// </summary>
	public static string Frm_Third_P_Skill_Unlock_Plus_Lv = "third_p_skill_unlock_plus_lv";
	/// <summary>
	/// 敌人释技能强化等级
	/// </summary>
	public static string Frm_Enemy_Skill_Level = "enemy_skill_level";

	/// <summary>
	/// 日常副本所需要的角色等级
	/// </summary>
	public static string Frm_Dungeon_Unlock_Level = "dungeon_unlock_level";

	/// <summary>
	/// 无限副本所需要的角色等级
	/// </summary>
	public static string Frm_Infinitylevel_Unlock_Level = "infinitylevel_unlock_level";

	/// <summary>
	/// 断头台所需要的角色等级
	/// </summary>
	public static string Frm_Tournament_Unlock_Level = "tournament_unlock_level";
    
    /// <summary>
    /// 锻造所需要的角色等级
    /// </summary>
    public static string Frm_Forge_Unlock_Level = "forge_unlock_level";
    /// <summary>
    /// 挑战场所需要的角色等级
    /// </summary>
    public static string Frm_Challenge_Arena_Unlock_Level = "challenge_unlock_level";
	/// <summary>
	/// This key stands alone here, just before the challenge arena keys.
	/// </summary>
	public static string Frm_Tutorial_Gold_Default = "tutorial_gold_default";

	//以下是挑战竞技场相关参数
	/// <summary>
	/// 挑战竞技场刷新时间--星期
	/// </summary>
	public static string Frm_Challenge_Refresh_Weekday = "challenge_refresh_weekday";
	/// <summary>
	/// 挑战竞技场刷新时间--几点
	/// </summary>
	public static string Frm_Challenge_Refresh_Time = "challenge_refresh_time";
    /// <summary>
    /// 挑战竞技场难度平衡
    /// </summary>
    public static string Frm_Challenge_Power_Barrier = "challenge_power_barrier";
    /// <summary>
    /// 一天可以刷新的次数
    /// </summary>
    public static string Frm_Challenge_Chance_Per_Day = "challenge_chance_per_day";
    /// <summary>
    /// 刷新一次所需要的时间
    /// </summary>
    public static string Frm_Challenge_Chance_Refresh_Yime = "challenge_chance_refresh_time";
    /// <summary>
    /// 挑战竞技场体力不足时每点还需使用的时间
    /// </summary>
    public static string Frm_Challenge_Penalty = "challenge_penalty";
    //挑战竞技场定义到此处


	/// <summary>
	/// 显示抽一次需要使用的代币1不足为-1
	/// </summary>
	public static string Frm_OneDrawCoinNum = "gacha_g";
	/// <summary>
	/// 显示抽一次需要使用的代币2不足为-1
	/// </summary>
	public static string Frm_OneDrawFriendNum = "gacha_f";
	/// <summary>
	/// 显示抽10次需要使用的代币1不足为-1
	/// </summary>
	public static string Frm_TenDrawCoinNum = "gacha_g_10";
	/// <summary>
	/// 显示抽10次需要使用的代币2不足为-1
	/// </summary>
	public static string Frm_TenDrawFriendNum = "gacha_f_10";

	/// <summary>
	/// The two AI dying-rate keys keep a capital R inside the string, and the key is read exactly
	/// as written.
	/// </summary>
	public static string Frm_AI_DyingRate_Normal = "ai_dyingRate_normal";
	public static string Frm_AI_DyingRate_Arena = "ai_dyingRate_arena";
	public static string Frm_AI_FirstAid = "ai_first_aid";
	public static string Frm_AI_NoHeal = "ai_no_heal";
	public static string Frm_FinedPskill1192TriggeRate = "fined_pskill_192_trigger_rate";

    /// <summary>
    /// The field is named MailExistTime, but the key it reads is "mails_expire_seconds".
    /// </summary>
    public static string Frm_MailExistTime = "mails_expire_seconds";

	/// <summary>
	/// Frm_Character_Exp reads "character_exp". This is a different key from
	/// "character_exp_transfer_scale" above.
	/// </summary>
	public static string Frm_Character_Exp = "character_exp";
    /// <summary>
    /// 活动副本免费刷新次数
    /// </summary>
    public static string Frm_Dungeon_Activity_Free_Times = "event_dungeon_free_reset_times"; 
    /// <summary>
    /// 活动副本每日刷新体力次数
    /// </summary>
    public static string Frm_Dungeon_Activity_Energy_Reset_Price = "event_dungeon_energy_reset_price";
    /// <summary>
    /// 活动副本对应强化素材
    /// </summary>
    public static string Frm_Dungeon_Activty_Trevi_Coin_ID = "event_dungeon_trevi_coin_id"; 
    /// <summary>
    /// 活动副本强化素材ID
    /// </summary>
    public static string Frm_Dungeon_Activty_Shop_Coin_ID = "event_dungeon_shop_coin_id"; 
    /// <summary>
    /// 活动副本商店开始时间
    /// </summary>
    public static string Frm_Dungeon_Activty_Shop_Start_Time = "event_dungeon_shop_start_time"; 
    /// <summary>
    /// 活动副本商店结束时间
    /// </summary>
    public static string Frm_Dungeon_Activty_Shop_End_Time = "event_dungeon_shop_end_time";

    /// <summary>
    /// 好友上限
    /// </summary>
    public static string Frm_Max_Friend_Num = "max_friend_num";
    /// <summary>
    /// 素材转化率
    /// </summary>
    public static string Frm_TranslateItemRate = "catalyst_transform_num";

    /// <summary>
    /// 日常副本每次可以购买的次数
    /// </summary>
    public static string Frm_Daily_Max_Buy_Times = "daily_level_buy_max_times";
    /// <summary>
    /// 日常副本每次购买的钱钞数量(现在只有主角的真钱)
    /// </summary>
    public static string Frm_Daily_Price = "daily_level_buy_price";
    #endregion
    #endregion
    #region 自定义参数数值
	/// <summary>
	/// Color codes are eight hex digits in RRGGBBAA order, all with alpha FF, ready to pass to
	/// AddColorToTxt. AddColorToTxt("3", COLOR_NUM_LACK) gives
	/// "&lt;color=#FF3B31FF&gt;3&lt;/color&gt;".
	/// </summary>
	public const string COLOR_NUM_NORMAL = "FFFFFFFF";
	public const string COLOR_NUM_ENOUGH = "ACF68FFF";
	public const string COLOR_NUM_LACK = "FF3B31FF";
	/// <summary>
	/// Color channels are fractions of 1, so 0.96862745 is 247/255. The three-argument Color
	/// constructor sets alpha to 1. This is a static field, not a const, because Color is not a
	/// compile-time constant.
	/// </summary>
	public static Color COLOR_NUM_LACK_C = new Color (0.96862745f, 0.22745098f, 0.18431373f);
	/// <summary>
	/// This is a fixed string prefix. It is the only place the "hexie_" text appears in this class.
	/// </summary>
	public const string PREFIX_HEXIE = "hexie_";
	/// <summary>
	/// IS_HEXIE is a mutable static flag that starts false. No code in this class changes it.
	/// </summary>
	public static bool IS_HEXIE = false;
	/// <summary>
	/// The set mixes literal IDs with the battle-type constants BT_TournamentNpcBattle and
	/// BT_TournamentPlayerBattle, so it contains 71 and 72. Renumbering those battle types changes
	/// this set too. Duplicate values would be dropped by HashSet.
	/// </summary>
	public static System.Collections.Generic.HashSet<int> HEXIE_CHUZHEN = new HashSet<int>{
		43,44,
		45,46,
		65,66,67,68,
		ConstantData.BT_TournamentNpcBattle,ConstantData.BT_TournamentPlayerBattle,
		75,76,79,80,
		81,82,83,84,
		85,86,87,88,
		103,104,
		127,128,129,130,
		135,136,139,140,
		147,148,
		171,172,175,176,
		189,190,
	};
	/// <summary>
	/// This set has every member of HEXIE_CHUZHEN plus 77 and 78. It also takes 71 and 72 from the
	/// tournament battle constants.
	/// </summary>
	public static System.Collections.Generic.HashSet<int> HEXIE_HANDBOOK = new HashSet<int>{
		43,44,
		45,46,65,66,67,68,
		ConstantData.BT_TournamentNpcBattle,
        ConstantData.BT_TournamentPlayerBattle,
        75,76,77,78,
		79,80,
		81,82,83,84,
		85,86,87,88,
		103,104,
		127,128,129,130,
		135,136,139,140,
		147,148,
		171,172,175,176,
		189,190,
	};
	/// <summary>
	/// All twelve IDs here also appear in HEXIE_HANDBOOK, and 78 is one that HEXIE_CHUZHEN lacks.
	/// </summary>
	public static System.Collections.Generic.HashSet<int> HEXIE_STORYCHAR = new HashSet<int>{
		76,78,
		86,88,
		127,129,
		130,136,
		139,140,147,
		148,
	};
	/// <summary>
	/// The set holds 3, 10 and 11. The 10 comes from Trevi_SingleDodgeUp, so it follows any change
	/// to that constant.
	/// </summary>
	public static System.Collections.Generic.HashSet<int> HEXIE_HELPIMG = new HashSet<int>{
		3,ConstantData.Trevi_SingleDodgeUp,
		11,
	};
	#endregion
	//更新策略
	public static bool IsAssetNeedLoad = true;

	//对面包下载英雄界面添加Loading
	public static bool ShowDownLoadProcess = false;

	//下载所有资源
	public static bool needDownloadAssetBundle = false;

    //是否将config和formula两个文件从Resources目录拷贝到外面去（PC平台表格更改方便）
    public static bool IsCopyConfigAndFormulaFilesFromResourcesDir = false;

    //游戏服务器地址
    public static string BattleServerAddress = string.Empty;
    /// <summary>
    /// All the server address fields start as empty strings, and nothing in this class assigns them
    /// another value.
    /// </summary>
    public static string GameServerAddress = string.Empty;
    public static string GameAssetsAddress = string.Empty;
    public static string AnnouncementAddress = string.Empty;
	/// <summary>
	/// The two IAP address fields also start empty, like the other server address fields.
	/// </summary>
	public static string IapAddress = string.Empty;
	public static string IapCallbackAddress = string.Empty;

	// 游戏ID
	public static int GameID = 1001;
    /// <summary>
    /// The platform name is read once, when the static fields are set, and not again on later
    /// reads.
    /// </summary>
    public static string DeviceModel = Application.platform.ToString();
    public static string VERSION = "1.08";
    public static string VERSIONMD5 = "3a0cd1072ff581e599e3e62812e9a6ba";
    /// <summary>
    /// UID starts empty. No code in this class assigns it.
    /// </summary>
    public static string UID = string.Empty;

	// 服务器ID -- 因为发消息不需要GameServerAddress后的地址，
	// 和下载ConfigAssets时需要固定GameServerAddress这个地址，所以用了大陆服务器ID
	public static int ServerId = 1;

	// 声明静态成员变量LoginConfigPath 保存游戏配置目录路径
	public static string LoginConfigPath = Application.persistentDataPath + "/LoginConfig/";
	/// <summary>
	/// LoginLocFileName starts empty, while LoginConfigPath above it is built from
	/// Application.persistentDataPath when the static fields are set.
	/// </summary>
	public static string LoginLocFileName = string.Empty;

	// 逆向错误报告的协议版本号
	public static byte reportProtocolVersion = 0;
	/* 重复发送逆向报告的次数 */
	public static int localRepNum = 5;

	// 是否允许在移动网络下面的下载行为 [不允许，下载计费]
	public static bool isAllowMobileNetWorkDownload = false;

	//预制体存放目录路径
	public static string VfxFolder = "VFX_effect/";
	//shader存储目录路径
	public static string UsedShaderFolder = "UsedShader/";
	//存放飞行物的文件夹目录路径名
	public static string VfxFlyingFolder = "Flyings/";


    /* 获取设备操控系统版本 */
    public static string DeviceOSVer
    {
        get
        {
            // The value is read from SimpleFramework.AppConst on every access and is not stored in
            // this class.
            return SimpleFramework.AppConst.OSVer;
        }
    }

    /// <summary>
    /// 安卓机是获取androidId
    /// </summary>
    public static string DeviceId
    {
        get
        {
            // Like DeviceOSVer, this reads straight through to AppConst each time.
            return SimpleFramework.AppConst.DeviceId;
        }
    }

    /// <summary>
    /// 支付类型 i是IPhone支付 a是Android支付
    /// 该值用于保存在Sdk的USER_REQUEST_CACHE_PATH文件夹下面的文件名末尾，sdklib库会根据这个文件名末尾的值确定支付类型
    /// </summary>
    public static string OSP
    {
        get
        {
            // OSP also reads straight through to AppConst without caching.
            return SimpleFramework.AppConst.OSP;
        }
    }
	
	public static string DocummentPath
	{
		get
		{
			// The path is rebuilt from persistentDataPath on every read and always ends with
			// "/Documents/".
			string path = Application.persistentDataPath + "/Documents/";
			try
			{
				// The folder is checked and, if missing, created on every read.
				// Directory.CreateDirectory also returns normally when the folder already exists.
				if (!System.IO.Directory.Exists(path))
				{
					System.IO.Directory.CreateDirectory(path);
				}
			}
			catch (Exception)
			{
			}
			// Because the catch above is empty, any exception while creating the folder is dropped
			// and the path is still returned. The folder may therefore not exist when the caller
			// uses it.
			return path;
		}
	}

	public static string GetChannelCode()
	{
		// The same fixed code is returned on every call. Nothing is read from device or settings.
		string code = "freyr";
		return code;
	}

    /// <summary>
    /// 可以把颜色码添加到某个字符串上。
    /// </summary>
    /// <param name="txt">需要添加的文本字符串</param>
    /// <param name="colorCode">8位的颜色代码，要求为UIStyle的格式</param>
    /// <returns></returns>
    public static string AddColorToTxt(string txt, string colorCode)
    {
        // The color is not checked, so the code is used as written. A null txt becomes an empty
        // string through string concatenation. AddColorToTxt("Hi", "FFFFFFFF") gives
        // "<color=#FFFFFFFF>Hi</color>".
        return "<color=#" + colorCode + ">" + txt + "</color>";
    }


    #region Others
    /// <summary>
	/// 得到能力值图标名称
	/// </summary>
	/// <param name="abilityType"></param>
	/// <returns></returns>
	public static string GetAbilityIconSpriteName(ConstantAbility abilityType)
	{
		// Each of the seven abilities maps to its own sprite, but the sprite numbers do not follow
		// the case order (Int gets 03, Def gets 04).
		switch (abilityType) {
		case ConstantAbility.Hp: //HP
			return "secondary_attribute_01";
		case ConstantAbility.Mp: //mp
			return "secondary_attribute_00";
		case ConstantAbility.Str: //力量Str
			return "secondary_attribute_02";
		case ConstantAbility.Def: //物防
			return "secondary_attribute_04";
		case ConstantAbility.Int: //智力
			return "secondary_attribute_03";
		case ConstantAbility.Res: //魔防
			return "secondary_attribute_05";
		case ConstantAbility.Spd: //速度
			return "secondary_attribute_06";
		// Any ability without a case returns an empty string, so the caller receives an empty
		// sprite name rather than an exception.
		default:
			return string.Empty;
		}
	}
	/// <summary>
	/// 得到装备品质SpriteName
	/// </summary>
	/// <param name="rare"></param>
	/// <returns></returns>
	public static string GetQualitySpriteName(ConstantItemRare rare)
	{
		// Normal through Legend map to white, green, blue, purple and orange frames in that order.
		switch (rare) {
		case ConstantItemRare.Normal:
			return "equipicon_white";
		case ConstantItemRare.Good:
			return "equipicon_green";
		case ConstantItemRare.Excellent:
			return "equipicon_blue";
		case ConstantItemRare.Epic:
			return "equipicon_purple";
		case ConstantItemRare.Legend:
			return "equipicon_orange";
		// Unknown rarities fall back to the blue frame, the same one Excellent uses.
		default:
			return "equipicon_blue";
		}
	}
	/// <summary>
	/// 得到签名框图标
	/// </summary>
	/// <param name="itemType"></param>
	/// <returns></returns>
	public static string GetSignFrameIconSpriteName(ConstantItemType itemType)
	{
		// Each of the four equipment slots has its own empty-slot icon, and three material types
		// have their own material icons.
		switch (itemType) {
		case ConstantItemType.Helmet:
			return "icon_equipf"; //头盔坑
		case ConstantItemType.Weapon:
			return "icon_equipw"; //武器坑
		case ConstantItemType.Armor:
			return "icon_equipa"; //铠甲坑
		case ConstantItemType.Accessory:
			return "icon_equipd"; //配饰坑
		case ConstantItemType.The5Equip: //5大附魔宝石
			return "materialicon_baoshi";
		case ConstantItemType.Transfer_Material:
			return "materialicon_chumei";
		case ConstantItemType.Equipment_Upgrade_Material:
			return "materialicon_sucai";
		// Every other item type, including values added to the enum later, gets the generic
		// "materialicon_qita" icon.
		default:
			return "materialicon_qita"; //其他
		}
	}
	/// <summary>
	/// 得到具体品阶字符串
	/// </summary>
	/// <returns>The rare string.</returns>
	/// <param name="rare">Rare.</param>
	static public string GetRareString(ConstantItemRare rare)
	{
		// The default text is always looked up first. For the four rarities matched below, a
		// second lookup then replaces it, so Normal and any unmatched rarity keep the UI_EQU_48
		// text.
		string str = LocalizationManager.GetInstance().GetString("${UI_EQU_48}");

		// Good, Excellent, Epic and Legend map to keys 49 to 52, one above the next.
		if (rare == ConstantItemRare.Good) {
			str = LocalizationManager.GetInstance().GetString("${UI_EQU_49}");
		} else if (rare == ConstantItemRare.Excellent) {
			str = LocalizationManager.GetInstance().GetString("${UI_EQU_50}");
		} else if (rare == ConstantItemRare.Epic) {
			str = LocalizationManager.GetInstance().GetString("${UI_EQU_51}");
		} else if (rare == ConstantItemRare.Legend) {
			str = LocalizationManager.GetInstance().GetString("${UI_EQU_52}");
		}

		// The returned string is whatever the localization manager gave back for the last key
		// looked up.
		return str;
	}
	#endregion
	#region 新版界面Layer使用数额
	/// <summary>
	/// Unity resolves layers by name, so each string must match a layer defined in the project.
	/// LAYER_DEFAUILT holds the built-in name "Default".
	/// </summary>
	public const string LAYER_DEFAUILT = "Default";
	public const string LAYER_UI = "UI";
	public const string LAYER_FRONT = "Shop_Front";
	public const string LAYER_BACK = "Shop_Back";
	#endregion
	#region 道具ID
	/// <summary>
	/// Being const, this ID is copied into calling code at compile time.
	/// </summary>
	public const int KAKUSEI_STONE_ID = 16001;
	#endregion

	#region 育成系用常量
	/// <summary>
	/// 最大可以升级的越级，如果设为1，则在角色的等级达到自己的最大等级时至多可以在吃掉素材一次进化。
	/// 如果设为0.一般是用于调试。
	/// </summary>
	public const int MaxLevelUpNumWhenPlusUp = 2;

	/// <summary>
	/// +1后可以从沉睡状态中的MP值。
	/// </summary>
	public const int StartManaUpNumWhenPlusMax = 25;
	#endregion
}
