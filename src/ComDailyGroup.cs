/*
 * Fills one card for a daily level group: its name, a local banner sprite chosen by group and
 * language, the remaining attempts, the lock state and a button to buy more attempts. SetData must
 * run before Start, which reads the stored table for the help lookup and the buy callback.
 * SetSurplusNum saves the count text's color the first time the count reaches zero. It restores
 * that color and hides the mask when a nonzero count arrives.
 */
using UnityEngine;
using System;
using Libra.Unity.UI;
using static g.txt.TXTFactory;
using legend.battle.logic;

public class ComDailyGroup : BaseUGUI {
	
	#region Static Variables
	#endregion
	
	#region Configure Variables
	
	public UnityEngine.UI.Text groupNames;
	public GameObject surplusObj;
	public UnityEngine.UI.Text groupSurplus;
	public UnityEngine.UI.Image groupsImg;
	public UnityEngine.UI.Image lockImg;
	public UnityEngine.UI.Image maskObj;
	public UnityEngine.UI.Text lockText;

	public GameObject keyObj;
	public UnityEngine.UI.Text keyNumTxt;
	
	private bool isUnlockNotTodayLevel;
	private DateTime unlockOverTime;
	
	public NoparamFunc NoticeUnlockTimeOver;

	/// <summary>
	/// Receives the table id when the add-times button is pressed.
	/// </summary>
	public IntParamFunc BuyLevelTimes;
	
	private TXTleveldaily tableData;
	
	[SerializeField]
	private UnityEngine.UI.Button helpPageBtn;

	public UnityEngine.UI.Button addTimesBtn;
	
	public enum Group {
		Experience = 41,
		Gold = 42
	}
	#endregion
	
	#region Instance Variables
	
	/// <summary>
	/// True while the zero-count look is applied; surplusColor holds the color to restore.
	/// </summary>
	private bool surplusMasked;
	private Color surplusColor;
	
	#endregion

	#region MonoBehaviour CallBacks
	
 	void Start()
	{
		var helpTable = HelpButtonReader.GetInstance().GetTable(tableData.group);
		if(helpTable == null)
		{
			helpPageBtn.gameObject.SetActive(false);
		}
		helpPageBtn.onClick.AddListener(delegate {
			if(helpTable != null)
			{
				LogicUIHelpPage helpPage = new LogicUIHelpPage();
				helpPage.SetText(LocalizationManager.GetInstance().GetString(helpTable.loc));
				LegendRoot.GetInstance().ActiveObj(helpPage);
			}
		});
		
		// Nothing is sent when no handler is assigned.
		addTimesBtn.onClick.AddListener(delegate {
            if (BuyLevelTimes != null) {
                BuyLevelTimes(tableData.id);
            }
        });

	}
	
	public void SetData(TXTleveldaily table)
	{
		tableData = table;
		
		keyObj.SetActive(false);
		
		groupNames.text = LocalizationManager.GetInstance().GetString(table.description);
		
		// Groups missing from the switch keep this first banner.
		string bannerUrl = "banner2_huojinhua";
		switch (table.group) {
		case (int)GroupType.FireTrial:
			bannerUrl = "banner2_huojinhua";
			break;
		case (int)GroupType.WaterTrial:
			bannerUrl = "banner6_shuijinhua";
			break;
		case (int)GroupType.SoilTrial:
			bannerUrl = "banner3_tujinhua";
			break;
		case (int)GroupType.WindTrial:
			bannerUrl = "banner1_fengjinhua";
			break;
		case (int)GroupType.LightTrial:
			bannerUrl = "banner5_guangjinghua";
			break;
		case (int)GroupType.DarkTrial:
			bannerUrl = "banner4_anjinghua";
			break;
		case (int)GroupType.Experience:
			bannerUrl = "banner9_jingyan";
			break;
		case (int)GroupType.Gold:
			bannerUrl = "banner10_jinqian";
	        break;
		case (int)GroupType.Skill:
			bannerUrl = "banner7_jineng";
			break;
		case (int)GroupType.Equipment:
			bannerUrl = "banner8_zhuangbei";
			break;
		}
		
		// Any language other than "Chinese" gets the "_jp" suffix on the sprite name.
		switch (LocalizationManager.GetInstance().currentLanguage) {
		case "Chinese":
			break;
		default:
			bannerUrl += "_jp";
			break;
		}
		groupsImg.sprite = PNGs.LoadSprite(bannerUrl);
		// Resizes the image to match the loaded sprite.
		groupsImg.SetNativeSize();
	}
	
	public void SetSurplusNum(int num)
	{
		if (num != -1) {
			groupSurplus.text = num + string.Empty;
			surplusObj.SetActive(true);
		} else {
			groupSurplus.text = string.Empty;
			surplusObj.SetActive(false);
		}
		
		// E.g. counts 3, 0, 0, 2: the first zero saves the color and masks, the second keeps the
		// saved color, and 2 unmasks and restores it.
		if (num == 0) {
			if (!surplusMasked) {
				surplusColor = groupSurplus.color;
				surplusMasked = true;
			}
			maskObj.gameObject.SetActive(true);
			groupSurplus.color = new Color(1f, 139f / 255f, 61f / 255f);
		} else if (surplusMasked) {
			surplusMasked = false;
			maskObj.gameObject.SetActive(false);
			groupSurplus.color = surplusColor;
		}
	}
	
	public void LockGroup(int lockLv)
	{
		maskObj.gameObject.SetActive(true);
		lockImg.gameObject.SetActive(true);
		
		lockText.gameObject.SetActive(true);
		lockText.text = LocalizationManager.GetInstance().GetString("${UI_CHA_56}", lockLv);
	}
	
	/// <summary>
	/// Masks the card and shows zero attempts without showing the lock image.
	/// </summary>
	public void LockGroupNotToday()
	{
		maskObj.gameObject.SetActive(true);
		groupSurplus.text = "0";
	}

	public void UnlockGroupNotToday(int nums)
	{
		// Zero or negative counts leave the card unchanged.
		if (nums > 0) {
			maskObj.gameObject.SetActive(false);
			lockImg.gameObject.SetActive(false);
			SetSurplusNum(nums);
		}
	}

	public void LockGroupNotInTime(int lockLv)
	{
		maskObj.gameObject.SetActive(true);
		lockImg.gameObject.SetActive(true);

		keyObj.SetActive(true);
		// Shows how many entry items the table requires.
		keyNumTxt.text = tableData.enter_need_item_num + string.Empty;
	}

	void Update()
	{
		if (isUnlockNotTodayLevel) {
			TimeSpan delte = unlockOverTime - TimeUtil.GetNetworkTime();
			if (delte.TotalSeconds > 0) {
				groupSurplus.text = delte.Hours.ToString("00") + ":" + delte.Minutes.ToString("00") + ":" + delte.Seconds.ToString("00");
			} else {
				isUnlockNotTodayLevel = false;
				maskObj.gameObject.SetActive(true);
				lockImg.gameObject.SetActive(true);
				
				surplusObj.gameObject.SetActive(false);
				surplusObj.transform.GetChild(0).gameObject.SetActive(true);
				if (NoticeUnlockTimeOver != null) {
					NoticeUnlockTimeOver();
				}
				
				groupSurplus.text = string.Empty;
			}
		}
	}

	public delegate void NoparamFunc();

	public delegate void IntParamFunc(int tableID);
	#endregion
}
