/*
 * Builds the daily level view inside a scroll list: ShowDailyGroups sorts the rows by group id,
 * creates one group item per group and decides whether each one is clickable, locked by player
 * level or locked for another weekday. Clicking an open group starts a coroutine that adds one
 * level item per row under it. Clicking a level item passes its index and the group's rows to
 * goDailyLevel. Buy callbacks on group items price the next purchase and, on confirm, call
 * BuyDailyLevelTimesHandle. ShowDailyGroups must run first, since SetLockNotTodayLevel and the
 * click handlers index the groupNum, dailyDic and dailyGroups fields it fills.
 */
using g.txt;
using g.formula;
using Libra.Unity.UI;
using legend.battle.logic;
using com.tellaren.legend.net.protocol;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;
using TXTleveldaily = g.txt.TXTFactory.TXTleveldaily;

public class UIDailyLevel : BaseUGUI
{
    public delegate void GoDailyLevel(int index, List<TXTleveldaily> tempList);
    /// <summary>
    /// Set by the controller; receives the clicked item's index and the rows of the group that is
    /// now open.
    /// </summary>
    public GoDailyLevel goDailyLevel;

    public delegate void OneParamFunc(TXTleveldaily dailyTable);
    public OneParamFunc OnNotTodayLockedGroup;

    #region 字段
    [SerializeField]
    private Button m_BtnEsc;

    public Text dailyLevelKey;

    [SerializeField]
    private DailyScrollRect scrollRect;

    /// <summary>
    /// One group item per group id; dailyGroups[i], groupNum[i] and the layout's parent index i all
    /// refer to the same group.
    /// </summary>
    private GameObject[] dailyGroups;
    private GameObject[] dailyItems;
    /// <summary>
    /// Distinct group ids in first-seen order, so today's groups, which come first in the incoming
    /// list, head the scroll list.
    /// </summary>
    private List<int> groupNum;
    private Dictionary<int, List<TXTleveldaily>> dailyDic = new Dictionary<int, List<TXTleveldaily>>();

    public delegate void IntParamFuc(int levelId);
    public IntParamFuc BuyDailyLevelTimesHandle;

    private bool isPopPanelExist;
    /// <summary>
    /// Index of the group clicked last; OnDailyItems reads it to pick the rows it passes to
    /// goDailyLevel.
    /// </summary>
    private int groupIndex;

    public float minSizeY = 500;

    /** 当前星期几 */
    public int nowWeekDay = 1;
    #endregion

    #region 属性
    /// <summary>
    /// Write-only: each assignment adds another listener to the escape button rather than replacing
    /// one.
    /// </summary>
    public UnityAction onExitUI { set { m_BtnEsc.onClick.AddListener(value); } }
    #endregion

    #region 生命周期函数
    void  Awake()
    {

    }

    void  Update()
    {
        if (isPopPanelExist)
        {
            if (Input.GetMouseButtonDown(0))
            {

            }
        }
    }
    #endregion

    bool GetIsOpen ()
    {
        return !scrollRect.content.GetComponent<ChildrenListLayoutGroup> ().isOpen;
    }

    public void ShowDailyGroups(List<TXTleveldaily> needShowDailyTable, int day)
    {
        // Passed as a delegate, so the open state is read whenever the scroll rect calls it rather
        // than fixed here.
        scrollRect.isCouldDrag = GetIsOpen;
        groupNum = new List<int>();
        for (int i = 0; i < needShowDailyTable.Count; i++)
        {
            // Rows with groups [4, 4, 2, 7, 2] give groupNum [4, 2, 7].
            if (!groupNum.Contains(needShowDailyTable[i].group))
            {
                groupNum.Add(needShowDailyTable[i].group);
            }
        }


        for (int i = 0; i < groupNum.Count;i++ )
        {
            List<TXTleveldaily> temp = new List<TXTleveldaily>();
            for (int j = 0; j < needShowDailyTable.Count; j++)
            {
                if (needShowDailyTable[j].group == groupNum[i])
                {
                    temp.Add(needShowDailyTable[j]);
                }
            }
            dailyDic.Add(groupNum[i],temp);
        }

        dailyGroups = new GameObject[groupNum.Count];

        var gridLayoutGroup = scrollRect.content.GetComponent<ChildrenListLayoutGroup>();
        gridLayoutGroup.minSizeY = minSizeY;

        int firstIndex = 0;

        //先显示日常组
        foreach (var item in dailyDic)
        {
            GameObject instance = Util3D.CreatePrefabGameObject("UI/DailyLevel/DailyGroupItem", string.Empty);
            scrollRect.content.GetComponent<ChildrenListLayoutGroup>().AddParent(instance);
            Debug.LogError (item.Key);
            instance.GetComponent<ComDailyGroup> ().SetData (item.Value[0]);
            instance.GetComponent<ComDailyGroup>().SetSurplusNum(GetSurplusTime(item.Value[0]));
            // firstIndex follows dictionary enumeration, and other methods read dailyGroups[i] as
            // the group groupNum[i], so the two orders have to agree.
            dailyGroups[firstIndex] = instance;

            dailyGroups[firstIndex].transform.localScale = Vector3.one;

            // A today group with a nonzero remaining count and a met level limit gets a click
            // handler; one whose limit is too high is locked with that level; one with a count of
            // 0 but a met limit gets neither; other days' groups are locked, and
            // SetLockNotTodayLevel may later unlock them.
            if (item.Value[0].cond_weekday == day)
            {
                if (GetSurplusTime(item.Value[0]) != 0 && item.Value[0].player_level_limit <= GameData.GetInstance().Player.lv)
                {
                    AddBtnDelegateEvent(dailyGroups[firstIndex], OnDailyGroup);
                }
                else if(item.Value[0].player_level_limit > GameData.GetInstance().Player.lv)
                {
                    instance.GetComponent<ComDailyGroup>().LockGroup(item.Value[0].player_level_limit);
                }
            }
            else
            {
                instance.GetComponent<ComDailyGroup>().LockGroupNotToday();
            }

            // With no record, the first purchase is priced, and the count also restarts at 1 when
            // IsSeverTimeLater(endTime) is true; otherwise the next ordinal is priced while
            // buycount is below the formula maximum, so with a maximum of 3 a buycount of 2 prices
            // the third purchase and 3 shows the limit warning.
            instance.GetComponent<ComDailyGroup>().BuyLevelTimes = (int levelId) =>
            {
                var tempTable = LevelDailyReader.GetInstance().GetTable (levelId);
                // 判断是否购买达到上限
                var tempPLevel = GameData.GetInstance().GetLevelByGroupID(tempTable.group);
                if (tempPLevel != null)
                {
                    if (TimeUtil.IsSeverTimeLater (tempPLevel.endTime) ||
                        tempPLevel.buycount < GFormula.runIntFormula(ConstantData.Frm_Daily_Max_Buy_Times, new int[0]))
                    {
                        if (TimeUtil.IsSeverTimeLater (tempPLevel.endTime))
                        {
                            PopQueryBuy (levelId, 1);
                        }
                        else
                        {
                            PopQueryBuy(levelId, tempPLevel.buycount + 1);
                        }
                        
                    }
                    else
                    {
                        LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_15}"), null, -1, string.Empty);
                        // 达到购买上限
                    }
                }
                else
                {
                    PopQueryBuy (levelId, 1);
                }
            };
            firstIndex++;
        }

        scrollRect.content.GetComponent<ChildrenListLayoutGroup>().InitChildList();

        var tempContentDeltaY = gridLayoutGroup.GetNeedSizeDeltaY();
        // The content is at least 500 high, a literal here rather than minSizeY; a needed height
        // of 320 becomes 500.
        if (tempContentDeltaY < 500)
        {
            tempContentDeltaY = 500;
        }

        scrollRect.content.sizeDelta = new Vector2(scrollRect.content.sizeDelta.x, tempContentDeltaY);

        // y is half the view height minus half the content height, e.g. 600 and 800 give 300 - 400
        // = -100; with centered anchors and pivots this lines up the two top edges.
        scrollRect.content.anchoredPosition = new Vector2 (0, scrollRect.GetComponent<RectTransform> ().sizeDelta.y / 2 - scrollRect.content.sizeDelta.y / 2);
    }

    /// <summary>
    /// count is the purchase ordinal fed to the price formula; the handler runs only on button 1
    /// and only if it is set.
    /// </summary>
    private void PopQueryBuy (int levelId, int count)
    {
        Debug.LogError ("asdadadad:" + GFormula.runIntFormula(ConstantData.Frm_Daily_Price, new int[0]));

        string tempStr = LocalizationManager.GetInstance().GetString("${LOC_CONFIRM_20}", GFormula.runIntFormula(ConstantData.Frm_Daily_Price, new int[] { count }));
        LegendRoot.GetInstance().PopUserDefinedDialog(new LogicRefreshArenaRivalDialog(tempStr), (lAlertDialog, whichBtn, dialogID) =>
            {
                lAlertDialog.Cancel();
                if (whichBtn == 1)//0 cancel 1 ok
                {
                    if (BuyDailyLevelTimesHandle != null)
                        BuyDailyLevelTimesHandle(levelId);
                }
            }, -1);
    }

    /// <summary>
    /// 刷新非今日但已解锁的日常组
    /// </summary>
    public void SetLockNotTodayLevel(List<PLevel> groupIdList)
    {
        // The gem count is rewritten on each call, so it also refreshes after a purchase reply.
        dailyLevelKey.text = GameData.GetInstance().gem + string.Empty;

        for (int i = 0; i < groupIdList.Count; i++)
        {
            for (int j = 0; j < groupNum.Count; j++)
            {
                if (groupNum[j] == groupIdList[i].groupId)
                {
                    var tempTable = LevelDailyReader.GetInstance().GetTable(dailyDic[groupIdList[i].groupId][0].id);
                    var tempSurplusTime = GetSurplusTime(tempTable);
                    dailyGroups [j].GetComponent<ComDailyGroup> ().UnlockGroupNotToday (tempSurplusTime);
                    if (tempSurplusTime > 0)
                    {
                        RemoveAllBtnDelegateEvent(dailyGroups[j]);
                        AddBtnDelegateEvent(dailyGroups[j], OnDailyGroup);
                    }
                }
            }
        }
    }
	 
    public  IEnumerator  ShowDailyLevelItems(List<TXTleveldaily> needShowDailyTable)
    {
        isPopPanelExist = true;

        dailyItems = new GameObject[needShowDailyTable.Count];

        var gridLayoutGroup = scrollRect.content.GetComponent<ChildrenListLayoutGroup>();

        Debug.Log ("日常个数："+needShowDailyTable.Count);
        // OnDailyGroup sets the layout's ClickedParentIndex before starting this coroutine;
        // AddChildrenOver is called once after the last item is added.
        for (int i = 0; i < needShowDailyTable.Count; i++)
        {
            GameObject instance = Util3D.CreatePrefabGameObject("UI/DailyLevel/DailyLevelItem", string.Empty);

            // One frame passes per item, so a group of four rows needs at least four frames before
            // AddChildrenOver.
            yield return 0;

            scrollRect.content.GetComponent<ChildrenListLayoutGroup>().AddChildren(instance);

            string nameStr = needShowDailyTable[i].name;
            Vector3 fontColor = Vector3.zero;
            // Difficulty 1 or 10, 2 or 25, 3 or 40, and 4 or 60 share a color and background; any
            // other value keeps the prefab's look.
            switch (needShowDailyTable[i].difficulty)
            {
                case 1:
                case 10:
                    instance.transform.GetComponentInChildren<Text>().color = new Color(150f / 255, 86f / 255, 51f / 255);
                    instance.GetComponent<Image>().sprite = PNGs.LoadSprite("mode1_easy");
                    break;
                case 2:
                case 25:
                    instance.transform.GetComponentInChildren<Text>().color = new Color(64f / 255, 123f / 255, 36f / 255);
                    instance.GetComponent<Image>().sprite = PNGs.LoadSprite("mode2_normal");
                    break;
                case 3:
                case 40:
                    instance.transform.GetComponentInChildren<Text>().color = new Color(48f / 255, 100f / 255, 164f / 255);
                    instance.GetComponent<Image>().sprite = PNGs.LoadSprite("mode3_hard");
                    break;
                case 4:
                case 60:
                    instance.transform.GetComponentInChildren<Text>().color = new Color(211f / 255, 114f / 255, 0f / 255);
                    instance.GetComponent<Image>().sprite = PNGs.LoadSprite("mode4_professional");
                    break;
            }
            // The prefab's child order is relied on: child 0 holds the name, child 2 the cost and
            // child 3 the level-lock overlay.
            instance.transform.GetChild(0).GetComponent<Text>().text = LocalizationManager.GetInstance().GetString(nameStr);//难度
            instance.transform.GetChild(0).GetComponent<Text>().fontSize = 24;//难度
            instance.transform.GetChild(2).GetComponent<Text>().text = needShowDailyTable[i].cost + string.Empty;//体力

            dailyItems[i] = instance;

            var tempLevel = GameData.GetInstance().GetLevelByGroupID(needShowDailyTable[i].group);
            long lastTime = 0;
            if (tempLevel != null)
                lastTime = tempLevel.endTime;
            long tempInt = 0;
            //说明的今天
            if (!TimeUtil.IsSeverTimeLater(lastTime))
            {
                Debug.Log(i + " not is same day");
                if (tempLevel != null)
                    tempInt = tempLevel.point;
            }

            // Items above the player's level show the lock with the required level and get no
            // click handler.
            if (needShowDailyTable[i].player_level_limit > GameData.GetInstance().Player.lv)
            {
                instance.transform.GetChild(3).GetComponent<Image>().gameObject.SetActive(true);
                instance.transform.GetChild(3).GetComponentInChildren<Text>().text = LocalizationManager.GetInstance().GetString("${UI_CHA_56}", needShowDailyTable[i].player_level_limit);

            }
            else
            {
                AddBtnDelegateEvent(dailyItems[i], OnDailyItems);
            }
        }

        scrollRect.content.GetComponent<ChildrenListLayoutGroup>().AddChildrenOver();
    }

    /// <summary>
    /// 获取当天剩余次数
    /// </summary>
    private int GetSurplusTime(TXTleveldaily table)
    {
        // point counts only while the record's endTime is not yet passed; without a record it is
        // 0.
        var level = GameData.GetInstance().GetLevelByGroupID(table.group);
        long lastTime = 0;
        if (level != null)
        {
            lastTime = level.endTime;
        }
        Debug.LogError( "lastTime:" + new System.DateTime(1970, 1, 1).AddMilliseconds(lastTime).AddMilliseconds(GProtocolFactory.OffsetMillisecond) );
        int tempInt = 0;
        //说明的今天
        if (!TimeUtil.IsSeverTimeLater(lastTime) && level != null)
        {
            tempInt = level.point;
        }

        // A today row returns limit minus point, e.g. limit 3 and point 1 give 2; another day's
        // row returns minus point, so 0 without a record.
        if (table.cond_weekday == nowWeekDay)
        {
            return table.limit - tempInt;
        }
        else
        {
            return 0 - tempInt;
        }
    }

    /// <summary>
    /// 点击了日常的小项
    /// </summary>
    public void OnDailyItems(GameObject btn)
    {
        // Items were created in row order, so the matched index is also the row's index in the
        // open group's list.
        for (int i = 0; i < dailyItems.Length; i++)
        {
            if(dailyItems[i] == btn)
            {
                if (goDailyLevel != null)
                {
                    goDailyLevel(i, dailyDic[groupNum[groupIndex]]);
                }
                break;
            }
        }
    }

    /// <summary>
    /// 点击大组
    /// </summary>
    private void OnDailyGroup(GameObject obj)
    {
        Debug.LogError ("123");
        Debug.Log (obj.name+" "+obj.transform.GetSiblingIndex ());
        for (int i = 0; i < dailyGroups.Length; i++)
        {
            if (obj == dailyGroups[i])
            {
                if (scrollRect.content.GetComponent<ChildrenListLayoutGroup> ().isAnimationing)
                {
                    Debug.Log ("is animaiton!");
                    return;
                }

                // groupIndex is updated before the close check, so closing a group also makes it
                // the current one.
                groupIndex = i;

                // A group that already shows children is closed; if the layout reports isOpen,
                // clicks on groups without children stop here.
                if (scrollRect.content.GetComponent<ChildrenListLayoutGroup>().GetChildListCout(i) > 0)
                {
                    scrollRect.content.GetComponent<ChildrenListLayoutGroup> ().RemoveChild (i);
                    return;
                }

                if (scrollRect.content.GetComponent<ChildrenListLayoutGroup> ().isOpen)
                {
                    return;
                }

                Debug.Log ("点击"+ (i+1));

                scrollRect.content.GetComponent<ChildrenListLayoutGroup>().ClickedParentIndex = i;
                Debug.Log ("groupNum:"+groupNum[i]);
                StartCoroutine (ShowDailyLevelItems (dailyDic[groupNum[i]]));
            }
        }
    }


    /// <summary>
    /// 点击未开启组
    /// </summary>
    private void OnDailyLockGroupNotToday (GameObject obj)
    {
        for (int i = 0; i < dailyGroups.Length; i++)
        {
            if (obj == dailyGroups[i])
            {
                if (OnNotTodayLockedGroup != null)
                {
                    OnNotTodayLockedGroup (dailyDic[groupNum[i]][0]);
                }
            }
        }
    }
}
