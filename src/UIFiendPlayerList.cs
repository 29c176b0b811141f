/*
 * Shows one raid boss's state with its damage ranking and decides which action button the player
 * gets. SetData fills the name, level and HP from the boss and enemy tables and builds the damage
 * icons. It then picks one of three states: dead, with the success mark and reward button;
 * expired, with a greyed reward button that has no listeners; or still open, with the battle
 * button and its energy cost. A final check runs after every state and disables the reward button
 * for one minute after the death time. SetReceivedBtn greys the reward button once the reward is
 * taken.
 */
using System;
using System.Collections.Generic;
using Libra;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using com.tellaren.legend.net.protocol;

/// <summary>
/// 胜利时的结果界面
/// </summary>
public class UIFiendPlayerList : BaseUGUI
{
    [SerializeField]
    private ComIconLayoutGroup m_Layout;
    [SerializeField]
    private Button escBtn;
    [SerializeField]
    private Image hpImg;
    [SerializeField]
    private Text currentHpText;
    [SerializeField]
    private Text allHpText;
    [SerializeField]
    private Button battleBtn;
    [SerializeField]
    private Button receiveRewardBtn;
    [SerializeField]
    private Text nameTxt;
    [SerializeField]
    private Text lvTxt;
    [SerializeField]
    private Image successImg;
    [SerializeField]
    private Text energyCostTxt;
    [SerializeField]
    private Image raidBossImg;

    public UnityAction onBattleBtn
    {
        set
        {
            battleBtn.onClick.AddListener(value);
        }
    }

    public UnityAction onReceiveBtn
    {
        set
        {
            receiveRewardBtn.onClick.AddListener(value);
        }
    }
    public UnityAction onEscBtn
    {
        set
        {
            escBtn.onClick.AddListener(value);
        }
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 设置领取按钮为已领取状态
    /// </summary>
    public void SetReceivedBtn()
    {
        receiveRewardBtn.GetComponent<Image>().material = new Material(Shader.Find("UI/Default Grey"));
        receiveRewardBtn.GetComponentInChildren<Text>().text = LocalizationManager.GetInstance().GetString("${UI_ACH_15}");
        receiveRewardBtn.GetComponentInChildren<Text>().color = new Color(0.94509804f, 0.94509804f, 0.94509804f);
        // Removing all listeners also drops those added through onReceiveBtn, so the button does
        // nothing until a caller adds one again.
        receiveRewardBtn.onClick.RemoveAllListeners();
    }

    public void SetData(RaidBossData raidBossData, List<PRaidBossDamage> damageList)
    {
        // Groups outside 1 to 4 keep this first key as the name.
        var groupName = "${LOC_CHARACTOR_NAME_5007}";
        switch (raidBossData.m_TxtRaidBoss.group)
        {
            case 1:
                groupName = "${LOC_CHARACTOR_NAME_5007}";
                break;
            case 2:
                groupName = "${LOC_CHARACTOR_NAME_5008}";
                break;
            case 3:
                groupName = "${LOC_CHARACTOR_NAME_5009}";
                break;
            case 4:
                groupName = "${LOC_CHARACTOR_NAME_5010}";
                break;
        }
        nameTxt.text = LocalizationManager.GetInstance().GetString(groupName);
        lvTxt.text = LocalizationManager.GetInstance().GetString("${UI_CHA_26}") + raidBossData.m_TxtRaidBoss.lv;
        // HP comes from the enemy in the enemy_5 slot of the boss's wave, not from the boss row
        // itself.
        var txtEnemy = legend.battle.logic.EnemyReader.GetInstance().GetTable(legend.battle.logic.EnemyWaveReader.GetInstance().GetTable(raidBossData.m_TxtRaidBoss.enemywave_id).enemy_5);
        allHpText.text = txtEnemy.hp + "";
        currentHpText.text = txtEnemy.hp - raidBossData.m_RaidBoss.totalDamage + "";
        // Multiplying by 1.0f makes the division floating-point: 20000 HP with 5000 damage shows
        // 15000 and a fill of 0.75.
        hpImg.fillAmount = (txtEnemy.hp - raidBossData.m_RaidBoss.totalDamage) * 1.0f / (txtEnemy.hp);

        Libra.Unity.UI.PNGs.SetImage(raidBossImg,raidBossData.spriteName,true);

        List<IconView> iconList = LegendRaidBossDamageIcon.Create(damageList, raidBossData.m_RaidBoss.discovererId);
        
        m_Layout.SetIconData(iconList);
        m_Layout.Build(true, false);

        //boss已死亡
        if (TimeUtil.GetNetworkTime() > raidBossData.m_RaidBoss.deadTime && raidBossData.m_RaidBoss.deadTime > new DateTime(2000, 1, 1))
        {
            // The death check needs a death time in the past that is also later than the fixed
            // cut-off, so a default DateTime never counts as dead; a dead boss shows 0 HP whatever
            // the damage sum says.
            currentHpText.text = "0";
            hpImg.fillAmount = 0.0f;
            successImg.gameObject.SetActive(true);
            battleBtn.gameObject.SetActive(false);
            receiveRewardBtn.gameObject.SetActive(true);
        }
        else
        {
            successImg.gameObject.SetActive(false);
            //战斗刷新时间到
            if (raidBossData.raidBossRefreshCountDownData.isTimeUp)
            {
                // Time is up without a kill: the reward button is shown, but it is greyed,
                // relabelled and stripped of listeners, so it can't be pressed.
                battleBtn.gameObject.SetActive(false);
                receiveRewardBtn.gameObject.SetActive(true);
                //领取按钮置灰
                receiveRewardBtn.GetComponent<Image>().material = new Material(Shader.Find("UI/Default Grey"));
                receiveRewardBtn.GetComponentInChildren<Text>().text = LocalizationManager.GetInstance().GetString("${LOC_EVILBOSS_15}");
                receiveRewardBtn.GetComponentInChildren<Text>().color = new Color(0.94509804f, 0.94509804f, 0.94509804f);
                receiveRewardBtn.onClick.RemoveAllListeners();
            }
            else
            {
                battleBtn.gameObject.SetActive(true);
                receiveRewardBtn.gameObject.SetActive(false);
                if (GameData.GetInstance().FindSelfRaidBossBattleTimes(raidBossData.m_RaidBoss.id)>0)
                {
                    // The energy cost applies only after the first fight; a boss the player has
                    // never fought shows 0.
                    energyCostTxt.text = raidBossData.m_TxtRaidBoss.cost + "";
                }
                else
                {
                    energyCostTxt.text = "0";
                }
            }
        }
        //boss死亡后1分钟内不可领取
        if (TimeUtil.GetNetworkTime() < raidBossData.m_RaidBoss.deadTime.AddMinutes(1))
        {
            // Runs after either branch and can override it: for one minute after deadTime, the
            // reward button is relabelled and loses its listeners. With a default deadTime the
            // bound is long past, so nothing changes.
            receiveRewardBtn.GetComponentInChildren<Text>().text = LocalizationManager.GetInstance().GetString("${LOC_EVILBOSS_24}");
            receiveRewardBtn.onClick.RemoveAllListeners();
        }
    }
}
