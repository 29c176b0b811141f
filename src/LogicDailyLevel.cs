/*
 * Drives the daily level screen: on creation it loads the UIDailyLevel prefab, gives the view its
 * callbacks, orders the daily table rows with today's weekday first, has the view build its
 * groups, then marks the groups the player has unlocked. Choosing a level checks player level and
 * energy, stores the level id in BattleOriginalInfo and opens the six-man list; a picked list
 * opens the formation screen, whose battle send comes back to OnSendBattleRequest. Buy requests go
 * out as BuyDailyLevelTimesRequest, and the reply registered under 1149 refreshes the player data
 * and the unlocked groups.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using g.txt;
using Libra.Unity;
using Libra.Unity.UI;
using legend.battle.logic;
using com.tellaren.legend.net.protocol;
using UnityEngine;
using Random = UnityEngine.Random;
using TXTleveldaily = g.txt.TXTFactory.TXTleveldaily;

/// <summary>
/// 日常战斗处理脚本
/// </summary>
public class LogicDailyLevel : LIBUnityUIObj<UIDailyLevel>,
    UISixManListController.ISixManListHandler
{
    /// <summary>
    /// Created once in OnCreate with this object as its handler; GotoSixMan activates it and
    /// OnCloseSixManList cancels it.
    /// </summary>
    private UISixManListController mSixManListController;

    /// <summary>
    /// After ShowDailyLevelItems this holds today's rows first, followed by other days' rows whose
    /// group has no row today; it is the list handed to UIScript.ShowDailyGroups.
    /// </summary>
    public List<TXTleveldaily> needShowDailyTable = new List<TXTleveldaily>();

    /// <summary>
    /// Rows for other weekdays; rows sharing a group with any of today's rows are removed before
    /// the rest are appended to needShowDailyTable.
    /// </summary>
    public List<TXTleveldaily> lockDailyTable = new List<TXTleveldaily>();

    private int currentDay = 1;

    /// <summary>
    /// Table id of the level chosen last; IsEnoughEnergy and SaveToBattleOriginalInfo both read it,
    /// so GoDailyLevel sets it before either runs.
    /// </summary>
    public int nowLevelID;

    /// <summary>
    /// Player level records whose endTime has not yet been passed by server time, rebuilt by
    /// GetUnlockGroupList.
    /// </summary>
    private List<PLevel> unlockGroupList = new List<PLevel>();

    #region OnCreate / OnDestroy

    protected override void OnCreate()
    {
        base.OnCreate();
        SetPrefab("UI/DailyLevel/UIDailyLevel", string.Empty);

        UIScript.goDailyLevel = GoDailyLevel;
        UIScript.onExitUI = OnExitUI;
        UIScript.OnNotTodayLockedGroup = NotTodayLockedGroupClickEvent;
        UIScript.BuyDailyLevelTimesHandle = (int levelId) =>
        {
            NetworkManager.GetHandler().SendRequest(new BuyDailyLevelTimesRequest(levelId));
        };
        
        NetworkManager lNetworkManager = NetworkManager.GetHandler();
        // Replies with id 1149 go to OnPropLockDailyLevel; OnDestroy cancels the same id and
        // method pair so no reply reaches a destroyed screen.
        lNetworkManager.RegisterResponseReceiver(1149,
            OnPropLockDailyLevel);

        mSixManListController = new UISixManListController(this);

        // Must run before ShowDailyGroups: it sets UIScript.nowWeekDay, which the view's
        // remaining-count check compares against, and it fills needShowDailyTable.
        ShowDailyLevelItems();
        
        // 把几天的活动加到脚本中
        UIScript.ShowDailyGroups(needShowDailyTable, currentDay);
        // 获取当前开启的日常活动列表，做刷新
        GetUnlockGroupList();
        
        //进入页面，弹出特征图下引导界面
        LegendRoot.GetInstance().PopHelpWithImage((int) HelpWithImageType.daily);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        NetworkManager lNetworkManager = NetworkManager.GetHandler();
        lNetworkManager.CancelResponseReceiver(1149,
            OnPropLockDailyLevel);
    }

    #endregion

    #region 页面显示

    /// <summary>
    /// 显示日常活动表配资
    /// </summary>
    public void ShowDailyLevelItems()
    {
        // 获取当天
        int tempWeek = 1;
        Debug.LogError(TimeUtil.GetNetworkTime());
        DateTime tempServerTime = TimeUtil.GetNetworkTime();
        // Maps DayOfWeek, where Sunday is 0, to a Monday-first 1 to 7 numbering matching
        // cond_weekday; for example, Sunday becomes 7 and Monday becomes 1.
        switch (tempServerTime.DayOfWeek)
        {
            case DayOfWeek.Monday:
                tempWeek = 1;
                break;
            case DayOfWeek.Tuesday:
                tempWeek = 2;
                break;
            case DayOfWeek.Wednesday:
                tempWeek = 3;
                break;
            case DayOfWeek.Thursday:
                tempWeek = 4;
                break;
            case DayOfWeek.Friday:
                tempWeek = 5;
                break;
            case DayOfWeek.Saturday:
                tempWeek = 6;
                break;
            case DayOfWeek.Sunday:
                tempWeek = 7;
                break;
        }

        currentDay = tempWeek;
        UIScript.nowWeekDay = tempWeek;
        needShowDailyTable = new List<TXTleveldaily>();
        lockDailyTable = new List<TXTleveldaily>();

        var dailyDic = LevelDailyReader.GetInstance().GetTableDic();
        foreach (var item in dailyDic)
        {
            if (item.Value.cond_weekday == tempWeek)
            {
                // 今天开启的
                needShowDailyTable.Add(item.Value);
            }
            else
            {
                // 今天不需要显示的，可能开启，也可能没开启
                lockDailyTable.Add(item.Value);
            }
        }

        // 去掉重复的
        for (int i = 0; i < lockDailyTable.Count; i++)
        {
            for (int j = 0; j < needShowDailyTable.Count; j++)
            {
                if (lockDailyTable[i].group == needShowDailyTable[j].group)
                {
                    // Removing at i shifts the next row into slot i, so i is stepped back and
                    // break moves the scan on to that row; locked groups [3, 5, 3] against a today
                    // group 3 leave [5].
                    lockDailyTable.RemoveAt (i);
                    i--;
                    break;
                }
            }
        }

        // 加到列表，今天需要展示的显示在前，其他的显示在后，组合成新的需要到UI里显示得列表
        for (int i = 0; i < lockDailyTable.Count; i++)
        {
            needShowDailyTable.Add (lockDailyTable[i]);
        }
    }

    public void GoDailyLevel(int index, List<TXTleveldaily> tempList)
    {
        // index is a position within tempList, which the view passes as the rows of the open
        // group.
        nowLevelID = tempList[index].id;

        BattleOriginalInfo.GetInstance().BattleType = (int) StartBattleType.DailyLevel;

        // The level limit is checked before energy; a row whose limit is above the player's level
        // shows a warning with the required level and stops here.
        if ( tempList[index].player_level_limit > GameData.GetInstance().playerLv )
        {
            LegendRoot.GetInstance().PopConfirmDialog (LocalizationManager.GetInstance().GetString("${UI_WARNING_25}",tempList[index].player_level_limit), null, -1, string.Empty);
            return;
        }

        GotoSixMan();
    }
    
    public void GotoSixMan()
    {
        // Energy is checked against the cost of nowLevelID, so this relies on GoDailyLevel having
        // set it.
        if ( IsEnoughEnergy() == false )
        {
            LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_7}"), null, -1, string.Empty);
            return;
        }
        
        SaveToBattleOriginalInfo ();
        LegendRoot.GetInstance().ActiveObj(mSixManListController);
    }

    private void SaveToBattleOriginalInfo()
    {
        BattleOriginalInfo.GetInstance().LevelID = nowLevelID;
    }

    /// <summary>
    /// 体力是否足够
    /// </summary>
    public bool IsEnoughEnergy()
    {
        int tempNeedEnergy = LevelDailyReader.GetInstance().GetTable(nowLevelID).cost;
        if ( EnergyManager.GetEnergy() >= tempNeedEnergy )
        {
            return true;
        }
        return false;
    }

    private void OnExitUI()
    {
        Finish();
    }

    private void NotTodayLockedGroupClickEvent(TXTleveldaily dailyTable)
    {
        // The prompt shows enter_need_item_num and the localized description; the dialog closes on
        // any button, and only button 1 sends PropLockDailyLevelRequest for this row's id.
        LegendRoot.GetInstance().PopQueryDialog(LocalizationManager.GetInstance().GetString("${UI_MENU_22}", dailyTable.enter_need_item_num, LocalizationManager.GetInstance().GetString(dailyTable.description)),
                                                (lAlertDialog, whichBtn, dialogID) =>
                                                {
                                                    lAlertDialog.Cancel ();
                                                    if ( whichBtn == 1 )
                                                    {
                                                        NetworkManager.GetHandler().SendRequest(new PropLockDailyLevelRequest(dailyTable.id));
                                                    }
                                                },
                                                -1,
                                                string.Empty,
                                                string.Empty);
    }

    #endregion

    #region SixManList回调
    public void OnCloseSixManList()
    {
        LegendRoot.GetInstance().CancelObj(mSixManListController);
    }
    #endregion

    /// <summary>
    /// 切换到布阵列表界面
    /// </summary>
    public void ShowChooseArmyUI(int listIndex)
    {
        // The formation screen gets the chosen list index and routes its battle send through
        // OnSendBattleRequest.
        LogicFormationCompiled tempLogic = new LogicFormationCompiled(false);
        tempLogic.sixManListIndex = listIndex;
        tempLogic.sendBattleRequestHandle = OnSendBattleRequest;
        LegendRoot.GetInstance().ActiveObj(tempLogic);
    }

    public void OnSendBattleRequest(int levelID, sbyte[] friendID, int friendPostion)
    {
        // The request type follows BattleOriginalInfo.BattleType, which GoDailyLevel sets to
        // DailyLevel; any type not listed sends nothing.
        switch (BattleOriginalInfo.GetInstance().BattleType)
        {
            case (int)StartBattleType.MainProgress:
                NetworkManager.GetHandler().SendRequest(new StartBattleRequest(levelID, friendID, friendPostion,
                                                                               BattleOriginalInfo.GetInstance().AttackerFormationList));
                break;
            case (int)StartBattleType.DailyLevel:
                NetworkManager.GetHandler().SendRequest(new StartDailyLevelRequest(levelID, friendID, friendPostion,
                                                                                   BattleOriginalInfo.GetInstance().AttackerFormationList));
                break;
            case (int)StartBattleType.MaterialLevel:
                NetworkManager.GetHandler().SendRequest(new StartPropLevelRequest (levelID, friendID, friendPostion,
                                                                                   BattleOriginalInfo.GetInstance().AttackerFormationList));
                break;
            case (int)StartBattleType.ActivityLevel:
                NetworkManager.GetHandler().SendRequest(new StartActivityLevelRequest (levelID, friendID, friendPostion,
                                                                                       BattleOriginalInfo.GetInstance().AttackerFormationList));
                break;
        }
    }

    #region 事件回调
    public void OnGotoChooseArmy(int listIndex)
    {
        ShowChooseArmyUI(listIndex);
    }
    #endregion

    #region 协议回调

    // 购买成功 返回
    private void OnPropLockDailyLevel ( LResponse lResponse )
    {
        // The reply is read as BuyDailyLevelTimesResponse; its player data replaces the stored
        // player before the unlocked groups are rebuilt from it.
        var response = lResponse as BuyDailyLevelTimesResponse;
        GameData.GetInstance().PlayerReplace2(response.Player);
        GetUnlockGroupList();   
    }
    #endregion

    // 获取当前已解锁的日常组
    private void GetUnlockGroupList()
    {
        unlockGroupList = new List<PLevel>();
        foreach (var item in GameData.GetInstance().Player.levels)
        {
            // Keeps the records for which IsSeverTimeLater(endTime) is false; the view then
            // unlocks matching groups and refreshes the gem count.
            if (!TimeUtil.IsSeverTimeLater (item.endTime))
            {
                unlockGroupList.Add (item);
            }
        }
        UIScript.SetLockNotTodayLevel(unlockGroupList);
    }
}
