/*
 * Runs one battle scene from load to exit. On creation it snapshots the player's pre-battle state,
 * registers network listeners and loads the battle level chosen from the battle type and level id.
 * Each frame, OnUpdate watches SceneManager3D's flags for battle end, network loss or a forced
 * settlement. The outcome comes from fabricated tutorial figures, a server battle result or
 * tournament data, and is shown in either the normal or the dungeon settlement UI. Leaving the
 * scene applies any deferred player update, may first offer a recommended friend request, unloads
 * the battle asset bundles and hands control back to LegendRoot.
 */
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using legend.battle.logic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 战斗场景的基类
/// </summary>
public class InBattleController : ComLevelObj, UISixManListController.ISixManListHandler
{
    /// <summary>
    /// List UI for picking the next level from the settlement screen; this object is its handler,
    /// so the list calls back into OnGotoChooseArmy and OnCloseSixManList.
    /// </summary>
    UISixManListController mSixManListController;
    /// <summary>
    /// Copy of the player taken in OnCreate; later results are shown as differences from it.
    /// </summary>
    private PPlayer oldPlayer = new PPlayer();
    private List<PCharacter> oldCharList;
    private List<PItem> oldItemList;
    private UISettlementController uiSettlementController;
    private UISettlementDungeonController uiSettlementDungeonController;

    /// <summary>
    /// Player data pushed by the server during the battle; it is only written into GameData when
    /// the scene is left, in GotoCity or TransportToGotoGemDrawCard.
    /// </summary>
    private PPlayer needUpdatePlayer;
    /// <summary>
    /// Set once the end-of-battle branch in OnUpdate has run, so settlement is not rebuilt every
    /// frame while isOver stays true.
    /// </summary>
    bool isCheckedOver = false;

    /// <summary>
    /// Friend recommended by the server; when non-null it is offered as a friend request before
    /// leaving or opening the level list.
    /// </summary>
    private PFriend m_SixManFriend;
    /// <summary>
    /// Keeps the friend-request popup to at most one per scene, whichever of the two exit paths
    /// runs first.
    /// </summary>
    bool isPopedAddFriend;
    /// <summary>
    /// Energy before the battle, used as prevEnergy in the level-up popup.
    /// </summary>
    int oldEnergy;

    private static UISixManListController.EscHandle bpe;

    protected override void OnCreate() {
        base.OnCreate();
        oldEnergy = EnergyManager.GetEnergy();
        // Keeps the global level-up UI quiet during the battle; it is turned back on in OnDestroy
        // or when the settlement asks for the level-up popup.
        GameData.GetInstance().ignoreLevelUpUI = true;
        m_SixManFriend = null;
        isCheckedOver = false;
        GameApp.GetInstance().battleManager = null;
        mSixManListController = new UISixManListController(this);

        // Writing the live player to a buffer and reading it back gives a separate PPlayer filled
        // from those bytes, not a reference to GameData's player.
        oldPlayer = new PPlayer();
        g.utils.GByteBuf oldReader = new g.utils.GByteBuf();
        GameData.GetInstance().Player.write(oldReader);
        oldPlayer.read(oldReader);

        // Each receiver registered here is cancelled in OnDestroy with the same id and delegate;
        // the two lists have to stay matched.
        Libra.Unity.NetworkManager.GetHandler().RegisterResponseReceiver(8, BattleResultListener);
        Libra.Unity.NetworkManager.GetHandler().RegisterResponseReceiver((int)LMessageDefine.S_MSG_UPDATE_PLAYER_INFO, OnUpdatePlayerData);
        Libra.Unity.NetworkManager.GetHandler().RegisterResponseReceiver(2000, OnRecommendFirendResponse);
        Libra.Unity.NetworkManager.GetHandler().RegisterResponseReceiver(1106, GetTournamentDataListner);
        // Called after the receivers are registered, so responses during level loading have a
        // handler.
        GotoBattle();
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        Libra.Unity.NetworkManager.GetHandler().CancelResponseReceiver(8, BattleResultListener);
        Libra.Unity.NetworkManager.GetHandler().CancelResponseReceiver((int)LMessageDefine.S_MSG_UPDATE_PLAYER_INFO, OnUpdatePlayerData);
        Libra.Unity.NetworkManager.GetHandler().CancelResponseReceiver(2000, OnRecommendFirendResponse);
        Libra.Unity.NetworkManager.GetHandler().CancelResponseReceiver(1106, GetTournamentDataListner);
        GameData.GetInstance().ignoreLevelUpUI = false;
        AudioManager.GetInstance().StopMusic();
    }

    protected override void OnUpdate() {
        if (SceneManager3D.GetInstance() == null) {
            return;
        }
        // Any frame in which TeachDemoBacker is set leaves the scene through the normal exit path.
        if (SceneManager3D.GetInstance().TeachDemoBacker) {
            OnTransPortToCity();
        }
        if (SceneManager3D.GetInstance().isOver) {
            // After the first pass, the method returns here every frame. The network and
            // forced-settlement checks below are therefore not reached once the battle is over.
            if (isCheckedOver) {
                return;
            }
            switch (BattleOriginalInfo.GetInstance().BattleType) {
                case ConstantData.BT_PlotlineTeachOne:
                {
                    Debug.LogError("BT_PlotlineTeachOne over");
                    isCheckedOver = true;
                    // The first tutorial battle gets no server result, so fixed before and after
                    // values are written into the snapshot to drive the settlement screen.
                    oldPlayer.exp = 0;
                    oldPlayer.lv = 1;
                    oldPlayer.character[0].exp = 0;
                    oldPlayer.character[0].lv = 1;
                    oldPlayer.character[1].exp = 0;
                    oldPlayer.character[1].lv = 1;
                    oldPlayer.character[2].exp = 0;
                    oldPlayer.character[2].lv = 1;

                    // Buffer round trip copies the adjusted snapshot. newPlayer then gets level
                    // table 1's money added to its gold and level 2.
                    PPlayer newPlayer = new PPlayer();
                    g.utils.GByteBuf newReader = new g.utils.GByteBuf();
                    oldPlayer.write(newReader);
                    newPlayer.read(newReader);
                    newPlayer.goldCoin += LevelReader.GetInstance().GetTable(1).money;
                    newPlayer.exp = 0;
                    newPlayer.lv = 2;

                    PCharacter tmpChar = new PCharacter();
                    newPlayer.character[0].exp = 10;
                    newPlayer.character[1].exp = 10;
                    newPlayer.character[2].exp = 10;
                    List<PCharacter> tmpNewCharList = new List<PCharacter>();
                    Dictionary<int, int> tempItemNumList = new Dictionary<int, int>();
                    // Empty item list and dictionary plus cleared old items make the settlement
                    // show no item rewards.
                    oldPlayer.items.Clear();

                    uiSettlementController.SetData(oldPlayer, newPlayer, tmpNewCharList, tempItemNumList);
                    ShowSettlement();

                    break;
                }
                case ConstantData.BT_PlotlineTeachTwo:
                {
                    Debug.LogError("BT_PlotlineTeachTwo over");
                    isCheckedOver = true;
                    oldPlayer.exp = 0;
                    oldPlayer.lv = 2;
                    oldPlayer.character[0].exp = 10;
                    oldPlayer.character[0].lv = 1;
                    oldPlayer.character[1].exp = 0;
                    oldPlayer.character[1].lv = 1;

                    PPlayer newPlayer = new PPlayer();
                    // Replace1 fills newPlayer from the adjusted snapshot before the fixed
                    // after-battle values are applied.
                    newPlayer.Replace1(oldPlayer);
                    newPlayer.exp = 20;
                    newPlayer.lv = 2;
                    newPlayer.character[0].exp = 7;
                    newPlayer.character[0].lv = 2;
                    newPlayer.character[1].exp = 7;
                    newPlayer.character[1].lv = 2;
                    newPlayer.items = new List<PItem>();

                    List<PCharacter> tmpNewCharList = new List<PCharacter>();
                    foreach (int charID in TutorialManagerHelper.BattleTeachTwoCharacter)
                    {
                        PCharacter tmpChar = new PCharacter();
                        tmpChar.characterId = charID;
                        // Each new character's id is one past the id of the last character in the
                        // snapshot, e.g. last id 42 gives 43.
                        tmpChar.id = oldPlayer.character[oldPlayer.character.Count - 1].id + 1;
                        tmpChar.lv = 1;
                        tmpChar.skill1Lv = 1;
                        tmpChar.skill2Lv = 1;
                        tmpChar.skill3Lv = 1;
                        tmpChar.skill4Lv = 1;
                        tmpNewCharList.Add(tmpChar);
                    }
                    Dictionary<int, int> tempItemNumList = new Dictionary<int, int>();
                    uiSettlementController.SetData(oldPlayer, newPlayer, tmpNewCharList, tempItemNumList);
                    ShowSettlement();

                    break;
                }
                case ConstantData.BT_PlotlineTeachThree:
                {
                    Debug.LogError("BT_PlotlineTeachThree over");
                    isCheckedOver = true;
                    oldPlayer.exp = 0;
                    oldPlayer.lv = 2;
                    oldPlayer.character[0].exp = 10;
                    oldPlayer.character[0].lv = 1;
                    oldPlayer.character[1].exp = 0;
                    oldPlayer.character[1].lv = 1;

                    // Same fixed before and after values as the second tutorial, but with no new
                    // characters.
                    PPlayer newPlayer = new PPlayer();
                    newPlayer.Replace1(oldPlayer);
                    newPlayer.exp = 20;
                    newPlayer.lv = 2;
                    newPlayer.character[0].exp = 7;
                    newPlayer.character[0].lv = 2;
                    newPlayer.character[1].exp = 7;
                    newPlayer.character[1].lv = 2;
                    newPlayer.items = new List<PItem>();

                    List<PCharacter> tmpNewCharList = new List<PCharacter>();
                    Dictionary<int, int> tempItemNumList = new Dictionary<int, int>();
                    uiSettlementController.SetData(oldPlayer, newPlayer, tmpNewCharList, tempItemNumList);
                    ShowSettlement();
                    break;
                }
                case ConstantData.BT_ArenaNPCBattle:
                case ConstantData.BT_ArenaPlayerBattle:
                {
                    isCheckedOver = true;
                    POrderListManager.getInstance().orderPacker.ordersPack.Clear();
                    Debug.LogError("old "+BattleOriginalInfo.GetInstance().OldPlayer.arenaScore+" new "+GameData.GetInstance().Player.arenaScore);
                    uiSettlementController.SetData(BattleOriginalInfo.GetInstance().OldPlayer, GameData.GetInstance().Player, null, null);
                    Debug.LogError("old " + BattleOriginalInfo.GetInstance().HistoryBest + " new " + GameData.GetInstance().Player.playerFight.bestRanking);
                    // Sets the best-rank popup flag only when HistoryBest is positive and larger
                    // than the current bestRanking, e.g. 50 against 30 sets it, while 0 never
                    // does.
                    if (BattleOriginalInfo.GetInstance().HistoryBest > GameData.GetInstance().Player.playerFight.bestRanking&&BattleOriginalInfo.GetInstance().HistoryBest>0)
                    {
                        uiSettlementController.needShowArenaHighestUI = true;
                    }

                    ShowSettlement();
                    break;
                }
                case ConstantData.BT_TournamentNpcBattle:
                case ConstantData.BT_TournamentPlayerBattle:
                {
                    isCheckedOver = true;
                    // Tournament settlement is deferred; the response arrives in
                    // GetTournamentDataListner, which fills and shows the settlement.
                    Libra.Unity.NetworkManager.GetHandler().SendRequest(new GetTournamentDataRequest());
                    break;
                }
                default:
                    break;
            }
            return;
        }

        if (SceneManager3D.GetInstance().isShitNet)
        {
            Debug.Log("网络不行");
            PromptNetBroken();
            // Resetting the flag makes the reconnect dialog appear once per signal instead of
            // every frame.
            SceneManager3D.GetInstance().isShitNet = false;
        }

        if (SceneManager3D.GetInstance().isRigged)
        {
            SceneManager3D.GetInstance().isRigged = false;
            // Forced settlement without a server result, built from whatever CreateUISettleMent
            // has.
            CreateUISettleMent();
        }
    }

    protected override void OnPreloadResource() {
        // The same dungeon-type test appears in ShowSettlement, BattleResultListener and
        // CreateUISettleMent. Non-dungeon battles use this controller, made now. Dungeon battles
        // build their controller once the outcome is known.
        if (BattleOriginalInfo.GetInstance().BattleType != ConstantData.BT_DungeonBattle
            && BattleOriginalInfo.GetInstance().BattleType != ConstantData.BT_DungeonActivityBattle)
        {
            uiSettlementController = new UISettlementController();
            uiSettlementController.transportToGotoGemDrawCard = new UISettlementController.NoParamFunc(TransportToGotoGemDrawCard);
            uiSettlementController.transPortHandle = new UISettlementController.NoParamFunc(OnTransPortToCity);
            uiSettlementController.goSixmanHandle = new UISettlementController.OneIntFunc(GoSixmanHandle);
        }
        SceneManager3D.GetInstance().Launch(delegate
        {
            // Preloading counts as done only when SceneManager3D's launch callback fires.
            isPreloadResource = true;
        });
    }

    public void ShowSettlement()
    {
        if (BattleOriginalInfo.GetInstance().BattleType != ConstantData.BT_DungeonBattle
            && BattleOriginalInfo.GetInstance().BattleType != ConstantData.BT_DungeonActivityBattle)
        {
            // Expects the matching controller to exist already: made in OnPreloadResource for
            // normal battles, in BattleResultListener or CreateUISettleMent for dungeons.
            LegendRoot.GetInstance().ActiveObj(uiSettlementController);
        }else
        {
            LegendRoot.GetInstance().ActiveObj(uiSettlementDungeonController);
        }
    }

    // 弹框询问是否重连
    private void PromptNetBroken()
    {
        LegendRoot.GetInstance().PopQueryDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_43}"), OnPromptNetBrokenDialogClick,
            -1, LocalizationManager.GetInstance().GetString("${UI_MSG_3}"), LocalizationManager.GetInstance().GetString("${UI_MSG_4}"));
    }

    private void OnPromptNetBrokenDialogClick(Libra.AlertDialog alertDialog, byte whichButton, int dialogId)
    {
        alertDialog.Cancel();
        // Button 1 resends the gathered orders to retry. Any other button records a loss and goes
        // straight to settlement.
        if (whichButton == 1)
        {
            SceneManager3D.GetInstance().SendOrderGather();
        }
        else
        {
            BattleOriginalInfo.GetInstance().Result = false;
            CreateUISettleMent();
        }
    }

    /// <summary>
    /// 根据战斗类型的不同，加载不同的战斗场景
    /// </summary>
    private void GotoBattle()
    {
        GetBattleManagerData();
        // Only a battle that is not a replay records a start and stores its replay index.
        if (!BattleOriginalInfo.GetInstance().IsRep)
        {
            BattleReconnecter.BattleStartRecord();
            BattleOriginalInfo.GetInstance().repIndex = BattleReconnecter.GetRepIndex();
        }

        // Index into ConstantData.levelName; the switch picks it and the last line loads that
        // scene bundle.
        int levelName = 0;
        Debug.Log("inBAttleController bType:" + BattleOriginalInfo.GetInstance().BattleType);
        switch (BattleOriginalInfo.GetInstance().BattleType)
        {
            case ConstantData.BT_PlotlineBattle:
            case ConstantData.BT_PlotlineBattleFromSmithy:
            case ConstantData.BT_PlotlineTeachOne:
            case ConstantData.BT_PlotlineTeachTwo:
            case ConstantData.BT_PlotlineTeachThree:
                //主线
                {
                    levelName = GetMainLevelNameID(BattleOriginalInfo.GetInstance().LevelID);
                    break;
                }
            case ConstantData.BT_DailyBattle:
                //日常
                {
                    levelName = GetDailyLevelNameID(BattleOriginalInfo.GetInstance().LevelID);
                    break;
                }
            case ConstantData.BT_InfinityBattle:
                {
                    levelName = 16;
                    break;
                }
            case ConstantData.BT_TeachDemo:
                {
                    levelName = 14;
                    break;
                }
            case ConstantData.BT_ArenaNPCBattle:
            case ConstantData.BT_ArenaPlayerBattle:
            case ConstantData.BT_ChallengeArena:
            case ConstantData.BT_TournamentNpcBattle:
            case ConstantData.BT_TournamentPlayerBattle:
                {
                    levelName = 15;
                    break;
                }
            case ConstantData.BT_DungeonActivityBattle:
            case ConstantData.BT_DungeonBattle:
                {
                    // A dungeonBattleSceneType of 0 picks index 21 and any other value picks 22.
                    if (BattleOriginalInfo.GetInstance().dungeonBattleSceneType == 0)
                    {
                        levelName = 21;
                    }
                    else
                    {
                        levelName = 22;
                    }
                    break;
                }
            case ConstantData.BT_MainCharacterBattle:
                {
                    levelName = GetMainCharacterLevelNameID(BattleOriginalInfo.GetInstance().LevelID);
                    break;
                }
            case ConstantData.BT_FiendBattle:
                {
                    levelName = GetFiendLevelNameID(BattleOriginalInfo.GetInstance().LevelID);
                    break;
                }
            case ConstantData.BT_RaidBossBattle:
                {
                    levelName = GetRaidBossLevelNameID(BattleOriginalInfo.GetInstance().LevelID);
                    break;
                }
            default:
                {
                    levelName = 17;
                    break;
                }
        }


        LoadLevelByAssetbundle(ConstantData.levelName[levelName]);
    }

    private int GetFiendLevelNameID(int levelId)
    {
        // Uses the thousands digit of the last four digits: 123456 gives 3456, then 3, returning
        // 25. Digits outside 1 to 4 fall back to 23.
        switch (levelId % 10000 / 1000)
        {
            case 1:
                return 23;
            case 2:
                return 24;
            case 3:
                return 25;
            case 4:
                return 26;
            default:
                return 23;
        }
    }

    private int GetRaidBossLevelNameID(int levelId)
    {
        // Same mapping as GetFiendLevelNameID, but keyed on the raid boss table's group for the
        // level.
        switch (RaidBossReader.GetInstance().GetTable(levelId).group)
        {
            case 1:
                return 23;
            case 2:
                return 24;
            case 3:
                return 25;
            case 4:
                return 26;
            default:
                return 23;
        }
    }

    private int GetMainCharacterLevelNameID(int levelId)
    {
        // Keyed on the last digit of the level id, e.g. 1023 gives 3 and returns 22. A last digit
        // of 0 returns 17.
        switch (levelId % 10)
        {
            case 1:
                return 1;
            case 2:
                return 0;
            case 3:
                return 22;
            case 4:
                return 2;
            case 5:
                return 16;
            case 6:
                return 21;
            case 7:
                return 15;
            case 8:
                return 18;
            case 9:
                return 20;
            default:
                return 17;
        }
    }

    private int GetMainLevelNameID(int levelId)
    {
        int levelName = 0;

        // Returns the scene for the first chapter whose ten level slots contain levelId. If no
        // chapter matches, it returns 0.
        foreach (int chapterId in ChapterReader.GetInstance().GetTableDic().Keys)
        {
            g.txt.TXTFactory.TXTchapter tableTemp = ChapterReader.GetInstance().GetTableDic()[chapterId];

            if (levelId == tableTemp.level_1 || levelId == tableTemp.level_2 || levelId == tableTemp.level_3
            || levelId == tableTemp.level_4 || levelId == tableTemp.level_5 || levelId == tableTemp.level_6
            || levelId == tableTemp.level_7 || levelId == tableTemp.level_8 || levelId == tableTemp.level_9
            || levelId == tableTemp.level_10)
            {
                // Four chapters share one scene: chapters 1 to 4 give 0, and chapter 7 gives (7 -
                // 1) / 4 = 1.
                levelName = (chapterId - 1) / 4;
                break;
            }
        }
        return levelName;
    }

    private int GetDailyLevelNameID(int levelId) {
        int levelName = 0;  //场景在 constantData.levelName 中的下标
        int type = LevelDailyReader.GetInstance().GetTable(levelId).type;
        // Type 13 gives 17, types 9 and 10 give 18, and type 12 gives 19. Type 1 and every other
        // type give 20.
        switch (type)
        {
            case 13:
                {
                    levelName = 17;
                    break;
                }
            case 9:
            case 10:
                {
                    levelName = 18;
                    break;
                }
            case 12:
                {
                    levelName = 19;
                    break;
                }
            case 1:
                {
                    levelName = 20;
                    break;
                }
            default:
                {
                    levelName = 20;
                    break;
                }
        }
        Debug.Log("levelid:" + levelId + "leveltype:" + type);
        return levelName;
    }

    /// <summary>
    /// 从本地取出上次的战斗记录
    /// </summary>
    private void GetBattleManagerData()
    {
        BattleOriginalInfo.GetInstance().SetBattleMangerData();
    }

    /// <summary>
    /// 战斗结果监听
    /// </summary>
    /// <param name="response">Response.</param>
    private void BattleResultListener(Libra.Unity.LResponse response) {
        Debug.Log("战斗结果");
        GResponse resp = response as GResponse;
        // The result player is read from slot 1 of the socket response.
        PPlayer player = resp.SocketResponse.Get(1) as PPlayer;
        if (BattleOriginalInfo.GetInstance().BattleType != ConstantData.BT_DungeonBattle&&
            BattleOriginalInfo.GetInstance().BattleType != ConstantData.BT_DungeonActivityBattle)
        {
            POrderListManager.getInstance().orderPacker.ordersPack.Clear();

            // Both lists are replaced only when both are null; if just one is null it is passed on
            // as null.
            if (player.items == null && player.character == null)
            {
                player.items = new List<PItem>();
                player.character = new List<PCharacter>();
            }
            uiSettlementController.SetData(oldPlayer, player, null, null);
            // Runs when the settlement asks for it and turns level-up UI back on. A popup appears
            // only if the level rose, e.g. old 5 and new 6 gives prevLv 5, nextLv 6 and prevEnergy
            // from the OnCreate snapshot.
            uiSettlementController.showLevelUpUIHandle = () => {
                GameData.GetInstance().ignoreLevelUpUI = false;
                if (oldPlayer.lv < player.lv)
                {
                    LevelUpInfo tmpInfo = new LevelUpInfo();
                    tmpInfo.prevLv = oldPlayer.lv;
                    tmpInfo.prevEnergy = oldEnergy;
                    tmpInfo.nextLv = player.lv;
                    tmpInfo.nextEnergy = player.playerFight.energy;
                    LegendRoot.GetInstance().ActiveObj(new LogicLevelUp(tmpInfo));
                }
            };
            ShowSettlement();
        }
        else
        {
            POrderListManager.getInstance().orderPacker.ordersPack.Clear();

            if (BattleOriginalInfo.GetInstance().BattleType == ConstantData.BT_DungeonBattle)
            {
                // Dungeon rewards are current GameData values minus the snapshot, e.g. a
                // dungeonScore of 120 now against 100 before shows 20. Item 16001 counts are
                // compared the same way.
                int oldVoidNum = GameData.GetInstance().GetItemNum(16001, oldPlayer.items);
                int newVoidNum = GameData.GetInstance().GetItemNum(16001, GameData.GetInstance().Player.items);

                uiSettlementDungeonController = new UISettlementDungeonController(
                    GameData.GetInstance().Player.dungeonScore - oldPlayer.dungeonScore
                    , GameData.GetInstance().Player.playerFight.dungeon.dungeonCoin - oldPlayer.playerFight.dungeon.dungeonCoin, newVoidNum - oldVoidNum, BattleOriginalInfo.GetInstance().Result,1);

                // Buff 11 is removed from the local player when the server's result player no
                // longer has it; buff 10 below works the same way.
                if (GameData.GetInstance().Player.playerFight.dungeon.dungeonBufList.ContainsKey(11) && !player.playerFight.dungeon.dungeonBufList.ContainsKey(11))
                {
                    //断电
                    GameData.GetInstance().Player.playerFight.dungeon.dungeonBufList.Remove(11);
                }
                if (GameData.GetInstance().Player.playerFight.dungeon.dungeonBufList.ContainsKey(10) && !player.playerFight.dungeon.dungeonBufList.ContainsKey(10))
                {
                    //中毒
                    GameData.GetInstance().Player.playerFight.dungeon.dungeonBufList.Remove(10);
                }
            }
            else
            {
                //事件关卡，取事件得到的奖励
                g.txt.TXTFactory.TXTdungeonlevel_event table = DungeonEventLevelReader.GetInstance().GetTable(BattleOriginalInfo.GetInstance().dungeonLv, BattleOriginalInfo.GetInstance().LevelID);

                // Event-level rewards are the gains in the table's two base drop items between
                // snapshot and current player. The third amount is always 0 and the last argument
                // is 2 instead of 1.
                int itemOneGetNum = (GameData.GetInstance().GetItemNum(table.base_drop1, GameData.GetInstance().Player.items) - GameData.GetInstance().GetItemNum(table.base_drop1, oldPlayer.items));
                int itemTwoGetNum = (GameData.GetInstance().GetItemNum(table.base_drop2, GameData.GetInstance().Player.items) - GameData.GetInstance().GetItemNum(table.base_drop2, oldPlayer.items));
                int itemThreeGetNum = 0;

                uiSettlementDungeonController = new UISettlementDungeonController(
                     itemOneGetNum, itemTwoGetNum, itemThreeGetNum,
                     BattleOriginalInfo.GetInstance().Result,2);

                if (GameData.GetInstance().Player.playerFight.dungeonEvent.dungeonBufList.ContainsKey(11) && !player.playerFight.dungeonEvent.dungeonBufList.ContainsKey(11))
                {
                    //断电
                    GameData.GetInstance().Player.playerFight.dungeonEvent.dungeonBufList.Remove(11);
                }
                if (GameData.GetInstance().Player.playerFight.dungeonEvent.dungeonBufList.ContainsKey(10) && !player.playerFight.dungeonEvent.dungeonBufList.ContainsKey(10))
                {
                    //中毒
                    GameData.GetInstance().Player.playerFight.dungeonEvent.dungeonBufList.Remove(10);
                }
            }

            // Both dungeon variants leave the scene through OnTransPortToCity, which may show the
            // friend popup first.
            uiSettlementDungeonController.transPortHandle = OnTransPortToCity;

            ShowSettlement();
        }

    }

    private void OnUpdatePlayerData(Libra.Unity.LResponse response) {
        UpdatePlayerDataResponse playerResp = response as UpdatePlayerDataResponse;
        if (playerResp.Player.playerFight != null) {
            Debug.Log(playerResp.Player.playerFight.energy);
        }
        // Only stored here; GameData takes it when the scene is exited.
        needUpdatePlayer = playerResp.Player;
    }

    private void OnRecommendFirendResponse(Libra.Unity.LResponse response) {
        RecommendFriendResponse rFResp = response as RecommendFriendResponse;
        m_SixManFriend = rFResp.Friend;
    }

    private void GetTournamentDataListner(Libra.Unity.LResponse response)
    {
        GetTournamentDataResponse tempResp = response as GetTournamentDataResponse;
        // Stores the tournament rank and score, then shows settlement the same way as an arena
        // battle in OnUpdate.
        BattleOriginalInfo.GetInstance().selfTournamentCurrentRank = tempResp.rank;
        BattleOriginalInfo.GetInstance().selfTournamentCurrentScore = tempResp.pTournament.score;
        POrderListManager.getInstance().orderPacker.ordersPack.Clear();
        Debug.LogError("old " + BattleOriginalInfo.GetInstance().OldPlayer.arenaScore + " new " + GameData.GetInstance().Player.arenaScore);
        uiSettlementController.SetData(BattleOriginalInfo.GetInstance().OldPlayer, GameData.GetInstance().Player, null, null);
        Debug.LogError("old " + BattleOriginalInfo.GetInstance().HistoryBest + " new " + GameData.GetInstance().Player.playerFight.bestRanking);
        if (BattleOriginalInfo.GetInstance().HistoryBest > GameData.GetInstance().Player.playerFight.bestRanking && BattleOriginalInfo.GetInstance().HistoryBest > 0)
        {

            uiSettlementController.needShowArenaHighestUI = true;
        }
        ShowSettlement();
    }

    /// <summary>
    /// 战斗场景完全退出之前，清除数据，进入主界面
    /// </summary>
    public void OnTransPortToCity() {
        // If a friend was recommended and not yet offered, GotoCity runs only after the
        // friend-request UI is destroyed; otherwise it runs at once.
        if (m_SixManFriend != null&&!isPopedAddFriend)
        {
            isPopedAddFriend = true;
            LogicSendFriendRequestAfterBattle repeatQueryClickListener = new LogicSendFriendRequestAfterBattle( new FriendData(m_SixManFriend));
            repeatQueryClickListener.onObjDestroy = GotoCity;
            LegendRoot.GetInstance().ActiveObj(repeatQueryClickListener);
        }
        else
        {
            GotoCity();
        }

    }

    void GotoCity() {
        // Applies the deferred server player before leaving.
        if (needUpdatePlayer != null) {
            GameData.GetInstance().PlayerReplace2(needUpdatePlayer);
        }
        // Unloads every bundle SceneManager3D listed in frNameList.
        foreach (string assetBundleName in SceneManager3D.GetInstance().frNameList) {
            Libra.Unity.AssetBundleUtil.UnloadBundle(assetBundleName);
        }
        GameApp.GetInstance().battleManager = null;

        LegendRoot.GetInstance().BattleOver(false);
    }

    public void TransportToGotoGemDrawCard() {
        if (needUpdatePlayer != null) {
            GameData.GetInstance().PlayerReplace2(needUpdatePlayer);
        }
        foreach (string assetBundleName in SceneManager3D.GetInstance().frNameList) {
            Libra.Unity.AssetBundleUtil.UnloadBundle(assetBundleName);
        }
        GameApp.GetInstance().battleManager = null;

        // Same teardown as GotoCity; the only difference is the true passed to BattleOver.
        LegendRoot.GetInstance().BattleOver(true);
    }

    private void ClearBattleManagerData() {
    }

    public void CreateUISettleMent() {
        if (BattleOriginalInfo.GetInstance().BattleType != ConstantData.BT_DungeonBattle
            && BattleOriginalInfo.GetInstance().BattleType != ConstantData.BT_DungeonActivityBattle)
        {
            // Normal battles show the settlement with no arguments. Dungeon battles get a
            // controller with zero gains, a false result and mode 1.
            uiSettlementController.SetData();
        }else
        {
            uiSettlementDungeonController = new UISettlementDungeonController(0, 0, 0, false,1);
            uiSettlementDungeonController.transPortHandle = OnTransPortToCity;
        }
        ShowSettlement();
    }

    private void GoSixmanHandle(int levelID) {
        // If energy is short, only a warning dialog is shown and LevelID is unchanged.
        if (!IsEnoughEnergy(levelID)) {
            LegendRoot.GetInstance().PopConfirmDialog(
                LocalizationManager.GetInstance().GetString("${UI_WARNING_7}"));
        } else {
            // Moving forward sets an escape handler that steps LevelID back by one, e.g. current 5
            // and chosen 6 gives 6, and leaving the list returns it to 5.
            if (levelID > BattleOriginalInfo.GetInstance().LevelID) {
                mSixManListController.escHandle = () => {
                    --BattleOriginalInfo.GetInstance().LevelID;
                };
            }
            BattleOriginalInfo.GetInstance().LevelID = levelID;
            // The level list opens after the one-time friend popup is closed, or at once if there
            // is no popup to show.
            if (m_SixManFriend != null && !isPopedAddFriend) {
                isPopedAddFriend = true;
                LogicSendFriendRequestAfterBattle repeatQueryClickListener = new LogicSendFriendRequestAfterBattle(new FriendData(m_SixManFriend));
                repeatQueryClickListener.onObjDestroy = ()=> {
                    LegendRoot.GetInstance().ActiveObj(mSixManListController);
                };
                LegendRoot.GetInstance().ActiveObj(repeatQueryClickListener);
            } else {
                LegendRoot.GetInstance().ActiveObj(mSixManListController);
            }
           
        }
    }

    public void GotoSixMan(int levelID) {
        // Only records the level id; nothing else is opened or sent.
        BattleOriginalInfo.GetInstance().LevelID = levelID;
    }

    public bool IsEnoughEnergy(int LevelId) {
        // Uses the level table's cost for LevelId. Equal energy is enough, e.g. energy 6 with cost
        // 6 returns true.
        int useEnergy = LevelReader.GetInstance().GetTable(LevelId).cost;
        if (EnergyManager.GetEnergy() >= useEnergy) {
            return true;
        }
        return false;
    }

    // 显示选择阵型的UI
    public void ShowChooseArmyUI(int listIndex) {
        LogicFormationCompiled formationTopController = new LogicFormationCompiled(false);
        formationTopController.sixManListIndex = listIndex;
        // Once the formation is confirmed, the formation UI calls OnSendBattleRequest.
        formationTopController.sendBattleRequestHandle = OnSendBattleRequest;
        LegendRoot.GetInstance().ActiveObj(formationTopController);
    }

    public void OnGotoChooseArmy(int listIndex) {
        ShowChooseArmyUI(listIndex);
    }

    public void OnCloseSixManList() {
        LegendRoot.GetInstance().CancelObj(mSixManListController);
    }

    public void OnSendBattleRequest(int levelID, sbyte[] friendID, int friendPostion) {
        Debug.LogError(BattleOriginalInfo.GetInstance().AttackerFormationList.id);
            // Picks the start request by battle type, and all of them pass the stored attacker
            // formation. Any battle type not listed sends nothing.
            switch (BattleOriginalInfo.GetInstance().BattleType) {
            case ConstantData.BT_PlotlineBattle:
            //主线
            {
                Libra.Unity.NetworkManager.GetHandler().SendRequest(new StartBattleRequest(levelID, friendID, friendPostion, BattleOriginalInfo.GetInstance().AttackerFormationList));
                break;
            }
            case ConstantData.BT_DailyBattle:
            //日常
            {
                Libra.Unity.NetworkManager.GetHandler().SendRequest(new StartDailyLevelRequest(levelID, friendID, friendPostion, BattleOriginalInfo.GetInstance().AttackerFormationList));
                break;
            }
            case ConstantData.BT_PropBattle:
            //道具界面的战斗
            {
                Libra.Unity.NetworkManager.GetHandler().SendRequest(new StartPropLevelRequest(levelID, friendID, friendPostion, BattleOriginalInfo.GetInstance().AttackerFormationList));
                break;
            }
            case ConstantData.BT_ActivityBattle:
            //活动的战斗
            {
                Libra.Unity.NetworkManager.GetHandler().SendRequest(new StartActivityLevelRequest(levelID, friendID, friendPostion, BattleOriginalInfo.GetInstance().AttackerFormationList));
                break;
            }
        }
    }
}
