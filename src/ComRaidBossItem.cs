/*
 * Fills one row of the raid boss list from a RaidBossData: name, HP, discoverer, player count, the
 * local player's battle count and a status area with a button. Show picks one of three status
 * looks. The first applies when the boss's deadTime has passed, the second while its refresh
 * countdown is still running, and the third otherwise. While the countdown look is active, Update
 * copies the live remaining-time string into the label every frame. The state button reports the
 * boss id through OnOpenRaidBossInfo, which the owner must assign before a click.
 */
using UnityEngine;
using com.tellaren.legend.net.protocol;
using Libra.Unity.UI;
using UnityEngine.UI;
using System;
using Story;
using DG.Tweening;
using Libra.Unity;

public class ComRaidBossItem : ComIcon
{
	[SerializeField] private Text bossNameTxt;
	[SerializeField] private Text currentHpTxt;
	[SerializeField] private Text allHpTxt;
	[SerializeField] private Image surplusTimeImg;
	[SerializeField] private Text surplusTimeTxt;
	[SerializeField] private Text NumOfPlayerTxt;
	[SerializeField] private Text finderNameTxt;
	[SerializeField] private Text battleTimesTxt;
	[SerializeField] private Button currentStateBtn;
	[SerializeField] private Text currentStateTxt;
	[SerializeField] private GameObject finderFlagObj;
	[SerializeField] private GameObject battleTimesZeroObj;
	[SerializeField] private Image hpImg;
	[SerializeField] private Image headIconImg;

	public delegate void onOpenRaidBossInfo (string raidBossId);
	public onOpenRaidBossInfo OnOpenRaidBossInfo;
	private RaidBossData m_RaidBossData;
	/// <summary>
	/// Set only by the countdown branch of Show and cleared at the start of every Show, so a
	/// recycled row stops ticking once it shows a boss whose state changed.
	/// </summary>
	private bool isCountDown;

	void Start()
	{
	}

	void Update()
	{
		// isCountDown starts false, so Update never reads m_RaidBossData before Show has run.
		if(isCountDown)
		{
			surplusTimeTxt.text = m_RaidBossData.raidBossRefreshCountDownData.remainingTimeStr;
		}
	}

	public void Show(RaidBossData raidBossData)
	{
		m_RaidBossData = raidBossData;
		var raidBossTxt = raidBossData.m_TxtRaidBoss;
		string type = "${LOC_CHARACTOR_NAME_5007}";
		// Groups 1 to 4 each pick a name key; any other group keeps the default, which is the same
		// key as group 1.
		switch (raidBossTxt.group)
		{
			case 1:
				type = "${LOC_CHARACTOR_NAME_5007}";
				break;
			case 2:
				type = "${LOC_CHARACTOR_NAME_5008}";
				break;
			case 3:
				type = "${LOC_CHARACTOR_NAME_5009}";
				break;
			case 4:
				type = "${LOC_CHARACTOR_NAME_5010}";
				break;
		}
		bossNameTxt.text = LocalizationManager.GetInstance().GetString("${UI_CHA_26}") + raidBossTxt.lv + LocalizationManager.GetInstance().GetString(type);
		var enemywave = legend.battle.logic.EnemyWaveReader.GetInstance().GetTable(raidBossTxt.enemywave_id);
		// The boss's HP is taken from the fifth enemy slot of the wave table entry, not from the
		// raid boss record.
		int emenyId = enemywave.enemy_5;
		var enemy = legend.battle.logic.EnemyReader.GetInstance().GetTable(emenyId);
		allHpTxt.text = enemy.hp + "";
		currentHpTxt.text = (enemy.hp - raidBossData.m_RaidBoss.totalDamage) + "";
		// Fraction of HP left; for example hp 1000 and totalDamage 250 give "750" and a fill of
		// 0.75.
		hpImg.fillAmount = (enemy.hp - raidBossData.m_RaidBoss.totalDamage) * 1.0f / enemy.hp;
		finderNameTxt.text = raidBossData.m_RaidBoss.discovererName;
		NumOfPlayerTxt.text = LocalizationManager.GetInstance().GetString("${LOC_EVILBOSS_18}",raidBossData.m_RaidBoss.playerNum);
		if(GameData.GetInstance().IsSamePid(raidBossData.m_RaidBoss.discovererId,GameData.GetInstance().pid))
		{
			finderFlagObj.gameObject.SetActive(true);
		}
		else
		{
			finderFlagObj.gameObject.SetActive(false);
		}
		int battleTimes = GameData.GetInstance().FindSelfRaidBossBattleTimes(raidBossData.m_RaidBoss.id);
		// Exactly one of the two battle-count objects is visible: the zero marker when the player
		// has not fought this boss, otherwise the localized count text.
		if(battleTimes == 0)
		{
			battleTimesZeroObj.SetActive(true);
			battleTimesTxt.gameObject.SetActive(false);
		}
		else
		{
			battleTimesTxt.gameObject.SetActive(true);
			battleTimesTxt.text = LocalizationManager.GetInstance().GetString("${LOC_EVILBOSS_21}",battleTimes);
			battleTimesZeroObj.SetActive(false);
		}
		PNGs.SetImage(headIconImg, raidBossData.iconName, true);
		isCountDown = false;
		Debug.LogError("deadTime:" + raidBossData.m_RaidBoss.deadTime);
		// A deadTime at or before 1 Jan 2000 never enters this branch, so an unset or default
		// deadTime falls through to the countdown checks.
		if(TimeUtil.GetNetworkTime() > raidBossData.m_RaidBoss.deadTime && raidBossData.m_RaidBoss.deadTime > new System.DateTime(2000,1,1))//已死
		{
			currentHpTxt.text = "0";
			hpImg.fillAmount = 0;
			// One-minute window after deadTime: with deadTime 12:00:00, a network time of 12:00:30
			// takes this look, and 12:01:00 or later takes the else look.
			if(TimeUtil.GetNetworkTime() < raidBossData.m_RaidBoss.deadTime.AddMinutes(1))
			{
				surplusTimeTxt.text = LocalizationManager.GetInstance().GetString("${LOC_EVILBOSS_24}");
				surplusTimeTxt.color = new Color(255 / 255f, 139 / 255f, 61 / 255f);
				surplusTimeTxt.GetComponent<Outline>().enabled = true;
				PNGs.SetImage(surplusTimeImg, "shade_list_down", true);
				PNGs.SetImage(currentStateBtn.GetComponent<Image>(), "button_orangee", true);
				currentStateBtn.GetComponent<RectTransform>().sizeDelta = new Vector2(100f,46f);
				currentStateTxt.text = LocalizationManager.GetInstance().GetString("${LOC_EVILBOSS_15}");
			}
			else
			{
				surplusTimeTxt.text = LocalizationManager.GetInstance().GetString("${LOC_EVILBOSS_16}");
				surplusTimeTxt.color = new Color(146 / 255f, 210 / 255f, 103 / 255f);
				surplusTimeTxt.GetComponent<Outline>().enabled = true;
				PNGs.SetImage(surplusTimeImg, "shade_list_down", true);
				PNGs.SetImage(currentStateBtn.GetComponent<Image>(), "list_icon_b", true);
				// This look uses the sprite's native size, while the other branches force 100x46,
				// so the button's size depends on which branch ran last.
				currentStateBtn.GetComponent<Image>().SetNativeSize();
				currentStateTxt.text = "";
			}
		}
		else if(!raidBossData.raidBossRefreshCountDownData.isTimeUp)
		{
			isCountDown = true;
			surplusTimeTxt.text = raidBossData.raidBossRefreshCountDownData.remainingTimeStr;
			surplusTimeTxt.color = new Color(104 / 255f, 68 / 255f, 50 / 255f);
			surplusTimeTxt.GetComponent<Outline>().enabled = false;
			PNGs.SetImage(surplusTimeImg, "list_basic_04", true);
			PNGs.SetImage(currentStateBtn.GetComponent<Image>(), "button_greene", true);
			currentStateBtn.GetComponent<RectTransform>().sizeDelta = new Vector2(100f,46f);
			currentStateTxt.text = LocalizationManager.GetInstance().GetString("${LOC_EVILBOSS_14}");
		}
		else
		{
			surplusTimeTxt.text = LocalizationManager.GetInstance().GetString("${LOC_EVILBOSS_17}");
			surplusTimeTxt.color = new Color(255 / 255f, 139 / 255f, 61 / 255f);
			surplusTimeTxt.GetComponent<Outline>().enabled = true;
			PNGs.SetImage(surplusTimeImg, "shade_list_down", true);
			PNGs.SetImage(currentStateBtn.GetComponent<Image>(), "button_orangee", true);
			currentStateBtn.GetComponent<RectTransform>().sizeDelta = new Vector2(100f,46f);
			currentStateTxt.text = LocalizationManager.GetInstance().GetString("${LOC_EVILBOSS_15}");
		}
		// Rows can be shown again with new data, so old listeners are cleared to keep one click
		// from firing the callback several times.
		currentStateBtn.onClick.RemoveAllListeners();
		currentStateBtn.onClick.AddListener(()=>{
			// Reads m_RaidBossData when clicked, so it reports the boss from the latest Show call.
			OnOpenRaidBossInfo(m_RaidBossData.m_RaidBoss.id);
		});
		// Runs after every branch has set its own sprite, so the image takes that sprite's size.
		surplusTimeImg.SetNativeSize();
	}
}
