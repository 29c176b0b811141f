/*
 * Fills and refreshes a boss challenge screen from one FiendData. Init must run first: it stores
 * the data, sets the background and HP-bar images, the level-and-name title, the HP text and bar,
 * greys the spent challenge icons, fills the skill lists, shows the 3D model and builds the drop
 * icons. After that, Update rewrites the two countdown texts every frame from the stored data. The
 * button properties only add listeners, and the three Open methods switch which skill panel is
 * visible.
 */
using System.Collections.Generic;
using Libra;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 关卡界面
/// </summary>
public class UIFiend : BaseUGUI
{
    [SerializeField]
    private Button escBtn;
    [SerializeField]
    private Button openFiendShopBtn;
    [SerializeField]
    private Button startBattle;
    [SerializeField]
    private Button Btn_skillDesc;
    [SerializeField]
    private Button openPassiveSkillPanel;
    [SerializeField]
    private Button openActiveSkillPanel;
    [SerializeField]
    private Button[] cancelSkillPanel;
    [SerializeField]
    private Text fiendName;
    [SerializeField]
    private Text fiendBlood;
    [SerializeField]
    private Text remainTime;
    [SerializeField]
    private Text recoveryTime;
    [SerializeField]
    private Image Img_Bg;
    [SerializeField]
    private Image Img_BloodBg;
    [SerializeField]
    private Image Img_BloodBar;
    [SerializeField]
    private Image[] Img_ChallengeNum;
    [SerializeField]
    private GameObject passiveSkillDesc;
    [SerializeField]
    private GameObject activeSkillDesc;
    [SerializeField]
    private GameObject Panel_ActiveSkill;
    [SerializeField]
    private GameObject Panel_PassiveSkill;

    [SerializeField]
    private ComCharacter3D m_ComCharacter3D;

    /// <summary>
    /// Created in Init and put on the challenge icons that are no longer available.
    /// </summary>
    private Material m_GreyMaterial;

    /// <summary>
    /// Set by Init; while it is null, Update skips its work, so the countdown texts stay unchanged
    /// until Init runs.
    /// </summary>
    private FiendData m_FiendData;

    [SerializeField]
    private ComIconLayoutGroup m_Layout;

    /// <summary>
    /// Each assignment adds another listener instead of replacing one, so setting it twice makes
    /// one click run both; a listener can't be removed through this property. The other properties
    /// here work the same way.
    /// </summary>
    public UnityAction onEsc
    {
        set
        {
            escBtn.onClick.AddListener(value);
        }
    }

    public UnityAction onTapFiendShop
    {
        set
        {
            openFiendShopBtn.onClick.AddListener(value);
        }
    }

    public UnityAction onTapStartBattle
    {
        set
        {
            startBattle.onClick.AddListener(value);
        }
    }

    public UnityAction onTapPassiveSkill
    {
        set
        {
            openPassiveSkillPanel.onClick.AddListener(value);
        }
    }

    public UnityAction onTapActiveSkill
    {
        set
        {
            openActiveSkillPanel.onClick.AddListener(value);
        }
    }

    public UnityAction onTapSkillDesc
    {
        set
        {
            Btn_skillDesc.onClick.AddListener(value);
        }
    }

    public UnityAction onTapCancelSkillPanel
    {
        // Wires the same action to the first two cancel buttons only, so the array needs at least
        // two entries; any further entries get no listener.
        set
        {
            cancelSkillPanel[0].onClick.AddListener(value);
            cancelSkillPanel[1].onClick.AddListener(value);
        }
    }

    #region MonoBehaviour

    // Update is called once per frame
    void Update()
    {
        if (m_FiendData != null)
        {
            remainTime.text = LocalizationManager.GetInstance().GetString("${LOC_EVILBOSS_1}") + m_FiendData.fiendRefreshCountDownData.remainingTimeStrContainsDay;
            UpdateRevTime();
        }
    }

    #endregion

    public void Init(FiendData fiendData)
    {
        m_GreyMaterial = new Material(Shader.Find("UI/Default Grey"));
        // Stored before SetSkillDesc runs, since SetSkillDesc and UpdateRevTime read this field
        // instead of the parameter.
        m_FiendData = fiendData;
        //图片
        Libra.Unity.UI.PNGs.SetImage(Img_Bg, fiendData.bgSpriteName, true);
        Libra.Unity.UI.PNGs.SetImage(Img_BloodBg, fiendData.bgBloodBar, true);
        //国际化处理
        g.txt.TXTFactory.TXTlevelfiend txtlevelfiend = legend.battle.logic.LevelFiendReader.GetInstance().GetTable(fiendData.fiendInfo.levelID);
        // The title is the localized prefix, the level, a space and the name from the level table
        // row looked up by levelID; the same row later feeds the drop list.
        fiendName.text = LocalizationManager.GetInstance().GetString("${UI_CHA_27}") + fiendData.fiendInfo.fiendLv + " " + txtlevelfiend.name;
        //血量
        //血量为-1时按满血显示
        if (fiendData.fiendInfo.fiendHP == -1)
        {
            // An HP of -1 is shown as full health: with maxhp 5000 the text reads 5000/5000 and
            // the bar fill is 1.
            fiendBlood.text = fiendData.charData.maxhp + "/" + fiendData.charData.maxhp;
            Img_BloodBar.fillAmount = (float)fiendData.charData.maxhp / (float)fiendData.charData.maxhp;
        }
        else
        {
            fiendBlood.text = fiendData.fiendInfo.fiendHP + "/" + fiendData.charData.maxhp;
            // The float casts avoid integer division, which would give 0 for any HP below the
            // maximum; for example, 1200 of 5000 gives a fill of 0.24.
            Img_BloodBar.fillAmount = (float)fiendData.fiendInfo.fiendHP / (float)fiendData.charData.maxhp;
        }
        //挑战次数
        for (int i = 0; i < fiendData.maxChallengeNum - fiendData.currentChallengeNum; i++)
        {
            // Greys the first (max - current) icons, counting from index 0: with a maximum of 5
            // and 3 current, icons 0 and 1 get the grey material and the rest keep the material
            // they already have.
            Img_ChallengeNum[i].material = m_GreyMaterial;
        }

        // Reads m_FiendData, so it must come after the assignment above.
        SetSkillDesc();
        m_ComCharacter3D.Set3D(fiendData.charData, 180f, true, string.Empty, false, null);

        //产出列表
        m_Layout.SetIconData(LegendItemIcon.Create(fiendData.GetDropList(txtlevelfiend),false));
        m_Layout.Build(true,false);
    }

    /// <summary>
    /// Rewrites the recovery text every frame and shows it only while the recovery countdown is
    /// running; SetActive is called only when the visible state has to change.
    /// </summary>
    private void UpdateRevTime()
    {
        recoveryTime.text = LocalizationManager.GetInstance().GetString("${LOC_EVILBOSS_5}") + m_FiendData.challengeNumRevCountDown.remainingTimeStr;
        if (m_FiendData.challengeNumRevCountDown.isTimeUp)
        {
            if (recoveryTime.gameObject.activeSelf)
            {
                recoveryTime.gameObject.SetActive(false);
            }
        }
        else
        {
            if (!recoveryTime.gameObject.activeSelf)
            {
                recoveryTime.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Pairs each of the three active and three passive skills into name/description arrays and
    /// passes each list of three to the ArenaRuleLayout on its description object; active skills
    /// use GetSkillDesc1, passive ones GetSkillDesc.
    /// </summary>
    private void SetSkillDesc()
    {
        string[] nameStr = new string[3];
        string[] descStr = new string[3];
        string[] PassivenameStr = new string[3];
        string[] PassivedescStr = new string[3];

        //主动技能
        nameStr[0] = m_FiendData.charData.activeSkill1.GetSkillName();
        nameStr[1] = m_FiendData.charData.activeSkill2.GetSkillName();
        nameStr[2] = m_FiendData.charData.activeSkill3.GetSkillName();
        //描述
        descStr[0] = m_FiendData.charData.activeSkill1.GetSkillDesc1();
        descStr[1] = m_FiendData.charData.activeSkill2.GetSkillDesc1();
        descStr[2] = m_FiendData.charData.activeSkill3.GetSkillDesc1();

        //被动技能
        PassivenameStr[0] = m_FiendData.charData.passiveSkill1.GetSkillName();
        PassivenameStr[1] = m_FiendData.charData.passiveSkill2.GetSkillName();
        PassivenameStr[2] = m_FiendData.charData.passiveSkill3.GetSkillName();

        PassivedescStr[0] = m_FiendData.charData.passiveSkill1.GetSkillDesc();
        PassivedescStr[1] = m_FiendData.charData.passiveSkill2.GetSkillDesc();
        PassivedescStr[2] = m_FiendData.charData.passiveSkill3.GetSkillDesc();

        List<string[]> lists = new List<string[]>();
        for (int i = 0; i < 3; i++)
        {
            string[] rs = new string[2];
            rs[0] = nameStr[i];
            rs[1] = descStr[i];
            lists.Add(rs);
        }
        activeSkillDesc.GetComponent<ArenaRuleLayout>().SetChildren(lists);
        lists.Clear();
        for (int i = 0; i < 3; i++)
        {
            string[] rs = new string[2];
            rs[0] = PassivenameStr[i];
            rs[1] = PassivedescStr[i];
            lists.Add(rs);
        }
        passiveSkillDesc.GetComponent<ArenaRuleLayout>().SetChildren(lists);
        // Both skill panels start closed after Init.
        Panel_PassiveSkill.SetActive(false);
        Panel_ActiveSkill.SetActive(false);
    }

    /// <summary>
    /// Showing one panel always hides the other, so at most one is visible; OpenCloseSkillPanel
    /// hides both.
    /// </summary>
    public void OpenActiveSkillPanel()
    {
        Panel_PassiveSkill.SetActive(false);
        Panel_ActiveSkill.SetActive(true);
    }

    public void OpenPassiveSkillPanel()
    {
        Panel_PassiveSkill.SetActive(true);
        Panel_ActiveSkill.SetActive(false);
    }

    public void OpenCloseSkillPanel()
    {
        Panel_PassiveSkill.SetActive(false);
        Panel_ActiveSkill.SetActive(false);
    }
}
