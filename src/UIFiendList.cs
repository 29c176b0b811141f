/*
 * Shows the raid boss list. SetData filters the server entries into RaidBossData, then a coroutine
 * waits a quarter second and builds one icon per kept boss; tapping an icon passes its id to the
 * GetRaidBossInfo delegate.
 */
using legend.battle.logic;
using System.Collections;
using System.Collections.Generic;
using Libra;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using com.tellaren.legend.net.protocol;

/// <summary>
/// raidboss列表
/// </summary>
public class UIFiendList : BaseUGUI
{
    [SerializeField]
    private Button escBtn;
    [SerializeField]
    private Button refreshBtn;
    [SerializeField]
    private Button rewardInfoBtn;
    

    [SerializeField]
    private ComIconLayoutGroup m_Layout;

    private List<RaidBossData> raidBossList;

    public delegate void onOpenRaidBossInfo(string raidBossId);
    /// <summary>
    /// Must be assigned before any icon is tapped; the icon callback invokes it without a null
    /// check.
    /// </summary>
    public onOpenRaidBossInfo GetRaidBossInfo;

    public UnityAction onEscBtn
    {
        set
        {
            escBtn.onClick.AddListener(value);
        }
    }

    public UnityAction onRefreshBtn
    {
        set
        {
            refreshBtn.onClick.AddListener(value);
        }
    }

    public UnityAction onRewardInfoBtn
    {
        set
        {
            rewardInfoBtn.onClick.AddListener(value);
        }
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

   
    public void SetData(List<PRaidBoss> _raidBossList)
    {
        raidBossList = GetValidRaidBossList(_raidBossList);
        // RefreshList reads raidBossList when it resumes, so if SetData runs twice within the
        // delay, both builds use the newest list.
        StartCoroutine(RefreshList());
    }

    IEnumerator RefreshList()
    {
        yield return new WaitForSeconds(0.25f);
        List<IconView> iconList = LegendRaidBossIcon.Create(raidBossList, (string id) =>
        {
            GetRaidBossInfo(id);
        });
        m_Layout.SetIconData(iconList);
        m_Layout.Build(true, false);
    }

    /// <summary>
    /// 获取显示的raidboss列表 -- 第一次击败加显示第二遍开启
    /// </summary>
    /// <param name="rBossList"></param>
    /// <returns></returns>
    List<RaidBossData> GetValidRaidBossList(List<PRaidBoss> rBossList)
    {
        var rList = new List<RaidBossData>();
        for (int i = 0; i < rBossList.Count; i++)
        {
            // Bosses the player has fought at least once are always kept; never-fought ones are
            // dropped when their refresh time is up or when total damage has reached max HP, for
            // example maxhp 10000 with totalDamage 10000.
            var rbData = new RaidBossData(rBossList[i]);
            //第一次挑战
            if (GameData.GetInstance().FindSelfRaidBossBattleTimes(rBossList[i].id) <= 0)
            {
                if (rbData.raidBossRefreshCountDownData.isTimeUp)  //刷新时间到
                {
                    continue;
                }
                else
                {
                    if (rbData.charData.maxhp <= rBossList[i].totalDamage)  //已被击败
                    {
                        continue;
                    }
                }
            }
            rList.Add(rbData);
        }
        return rList;
    }
}
