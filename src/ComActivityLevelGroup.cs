/*
 * Fills one card for a time-limited activity level group and switches it between counted, locked
 * and countdown states. SetData must run before Start, since Start looks up the help entry by the
 * stored table's group. UnlockGroupNotToday starts a countdown that Update refreshes every frame;
 * when it ends the card relocks and NoticeUnlockTimeOver is raised.
 */
using UnityEngine;
using System;
using Libra.Unity.UI;
using static g.txt.TXTFactory;
using legend.battle.logic;

/// <summary>
/// Com活动功能界面--限时玩法
/// </summary>
public class ComActivityLevelGroup : BaseUGUI {
	
	#region Static Variables
	#endregion
	
	#region Configure Variables

	public UnityEngine.UI.Text groupNames;
	public GameObject surplusObj;
	public UnityEngine.UI.Text groupSurplus;
	public UnityEngine.UI.RawImage groupsImg;
	public UnityEngine.UI.Image lockImg;
	public UnityEngine.UI.Image maskObj;
	public UnityEngine.UI.Text lockText;
	public GameObject timeObj;
	public UnityEngine.UI.Text timeText;

	public GameObject keyObj;
	public UnityEngine.UI.Text keyNumTxt;

	private bool isUnlockNotTodayLevel;
	private DateTime unlockOverTime;

	public NoparamFunc NoticeUnlockTimeOver;

	private TXTlevelactivity tableData;

	[SerializeField]
	private UnityEngine.UI.Button helpPageBtn;
	

	#endregion

	#region Instance Variables

	#endregion

	#region MonoBehaviour CallBacks

	void Start()
	{
		var helpTable = HelpButtonReader.GetInstance().GetTable(tableData.group);
		// Without a help entry the button is hidden; the listener checks again before opening the
		// page.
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
	}

	public void SetData(TXTlevelactivity table)
	{
		tableData = table;
		
		keyObj.SetActive(false);
		
		groupNames.text = LocalizationManager.GetInstance().GetString(table.description);
		var bannerurl = ActivityLevelUrlReader.GetInstance().GetTable(table.group);
		
		// A need_time of zero hides the date range; otherwise the begin and end times are joined
		// with a tilde.
		if (bannerurl.need_time == 0) {
			timeObj.gameObject.SetActive(false);
		} else {
			timeText.text = table.begin_time + "~" + table.end_time;
		}
		
		// The split result must hold at least two parts; the second and first go to LoadImage in
		// that order.
		string[] result = RichTextManager.SplitImgUrl(bannerurl.url);
		groupsImg.GetComponent<RawImageGetter>().LoadImage(result[1], result[0], string.Empty);
	}

	public void SetSurplusNum(int num)
	{
		// A count of -1 hides the counter; zero also shows the mask and switches the count text to
		// a fixed color.
		if (num != -1) {
			groupSurplus.text = num + string.Empty;
			surplusObj.SetActive(true);
		} else {
			groupSurplus.text = string.Empty;
			surplusObj.SetActive(false);
		}
		
		if (num == 0) {
			maskObj.gameObject.SetActive(true);
			groupSurplus.color = new Color(1f, 139f / 255f, 61f / 255f);
		}
	}
	
	public void LockGroup(int lockLv)
	{
		maskObj.gameObject.SetActive(true);
		lockImg.gameObject.SetActive(true);
		
		lockText.gameObject.SetActive(true);
		lockText.text = LocalizationManager.GetInstance().GetString("${UI_CHA_56}", lockLv);
	}

	public void LockGroupNotToday()
	{
		maskObj.gameObject.SetActive(true);
		lockImg.gameObject.SetActive(true);

		keyObj.SetActive(true);
		keyNumTxt.text = "1";
	}
	
	public void UnlockGroupNotToday(DateTime overTime)
	{
		unlockOverTime = overTime;
		isUnlockNotTodayLevel = true;

		maskObj.gameObject.SetActive(false);
		lockImg.gameObject.SetActive(false);

		surplusObj.gameObject.SetActive(true);
		// Hides the counter's first child; Update shows it again when the countdown ends.
		surplusObj.transform.GetChild(0).gameObject.SetActive(false);
		TimeSpan delte = overTime - TimeUtil.GetNetworkTime();


		// TimeSpan.Hours leaves out whole days, so 1 day 2 h 5 min 9 s shows as 02:05:09.
		groupSurplus.text = delte.Hours.ToString("00") + ":" + delte.Minutes.ToString("00") + ":" + delte.Seconds.ToString("00");
	}

	public void LockGroupNotInTime(int lockLv) {
		maskObj.gameObject.SetActive(true);
		lockImg.gameObject.SetActive(true);

		keyObj.SetActive(true);
	}

	void Update()
	{
		if (isUnlockNotTodayLevel) {
			TimeSpan delte = unlockOverTime - TimeUtil.GetNetworkTime();
			// Once network time passes the end, the card relocks, the first counter child returns,
			// the callback fires and the cleared flag stops further checks.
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
	#endregion
}
