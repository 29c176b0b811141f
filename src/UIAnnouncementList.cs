/*
 * Builds a tap-only list from the announcements held in GameData and sends each tap to
 * onTapAnnouncement. An index given to PreOpenAnnouncement waits until the next Refresh, which
 * opens that entry once after the list is built.
 */
using System.Collections.Generic;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The list of the server's announcements, with a "don't show again" switch.
/// </summary>
public class UIAnnouncementList : BaseUGUI
{
	public UnityAction<AnnouncementData> onTapAnnouncement = (a) => { };

	[SerializeField]
	private Button m_BtnEsc;
	[SerializeField]
	private Toggle m_TglNeverShow;
	[SerializeField]
	private ComIconLayoutGroup m_Layout;

	/// <summary>
	/// -1 means nothing is waiting; Refresh sets it back to -1 whether or not the index was used,
	/// so a waiting index is opened at most once.
	/// </summary>
	private int m_PreOpenIndex = -1;

	public UnityAction onTapEsc
	{
		set { m_BtnEsc.onClick.AddListener(value); }
	}

	public UnityAction<bool> onSwitchNeverShow
	{
		set { m_TglNeverShow.onValueChanged.AddListener(value); }
	}

	/// <summary>
	/// Opens the announcement at index once the list has come.
	/// </summary>
	public void PreOpenAnnouncement(int index)
	{
		m_PreOpenIndex = index;
	}

	public void Refresh()
	{
		List<AnnouncementData> list = GameData.GetInstance().announcementDataList;
		m_Layout.SetIconData(LegendAnouncementIcon.CreateViewList(list));
		ComSingleSelectOnlyTap select = ComSelect.Build<ComSingleSelectOnlyTap>(m_Layout.gameObject, false);
		select.onSelect = (iconView) =>
		{
			onTapAnnouncement((AnnouncementData)iconView.obj);
		};
		m_Layout.SetSelectHandler(select);
		m_Layout.Build(true, false);
		// An index outside the list is dropped without a message; for example, 3 with two
		// announcements opens nothing.
		if (m_PreOpenIndex >= 0 && m_PreOpenIndex < list.Count)
		{
			onTapAnnouncement(list[m_PreOpenIndex]);
		}
		m_PreOpenIndex = -1;
	}

	void Awake()
	{
		m_TglNeverShow.isOn = !UserData.GetInstance().showAnnouncementWhenLogin;
	}
}
