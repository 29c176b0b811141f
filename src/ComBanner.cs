/*
 * Builds a horizontally snapping banner carousel with one page-indicator toggle per banner.
 * Refresh creates the toggles, fills the banner layout and wires three paths: tapping a banner
 * raises onTapBanner with its BannerData, swiping turns the matching toggle on, and turning a
 * toggle on scrolls the snap to that page. Toggles and pages are matched by their position in the
 * list passed to Refresh.
 */
using UnityEngine;
using Libra.Unity.UI;
using System.Collections.Generic;
using System;
using UnityEngine.Events;
using UnityEngine.UI;
public class ComBanner : MonoBehaviour
{
    #region Subscription
    public UnityAction<BannerData> onTapBanner = (a) => { };
    #endregion

    #region Inspector
    [SerializeField]
    private ComIconLayoutGroup m_BannerLayout;
    [SerializeField]
    private LayoutGroupUGUI m_PointLayout;
    [SerializeField]
    private ScrollRectHorizontalSnap m_ScrollRectHorizontalSnap;
    #endregion

    #region Misc.
    /// <summary>
    /// Indicator toggles in banner order; toggle i belongs to page i, which the swipe handler
    /// relies on when it indexes this list.
    /// </summary>
    private List<Toggle> m_TopToggleList;
    #endregion

    #region Public
    public void Refresh(List<BannerData> bannerList)
    {
        m_TopToggleList = new List<Toggle>();
        int index = 0;
        foreach (BannerData data in bannerList)
        {
            Toggle tgle = m_PointLayout.CreateItem().GetComponent<Toggle>();
            InitPoint(tgle, index);
            index++;
            m_TopToggleList.Add(tgle);
        }
        m_BannerLayout.SetIconData(LegendBannerIcon.CreateViewList(bannerList));
        ComSingleSelectOnlyTap select = ComSelect.Build<ComSingleSelectOnlyTap>(m_BannerLayout.gameObject, false);
        select.onSelect = (iconView) =>
        {
            BannerData data = (BannerData)iconView.obj;
            onTapBanner(data);
        };
        m_BannerLayout.SetSelectHandler(select);
        m_BannerLayout.Build(true);
        m_ScrollRectHorizontalSnap.onSwipeIndex = (swipeIndex) =>
        {
            m_TopToggleList[swipeIndex].isOn = true;
        };

        // Turns the first indicator on so it starts in step with page 0; an empty list leaves no
        // toggle on.
        if (m_TopToggleList.Count > 0)
            m_TopToggleList[0].isOn = true;
    }

    #endregion 

    #region MonoBehaviour
    #endregion

    #region Misc.
    /// <summary>
    /// The index is captured per call, so each toggle keeps its own page. The Index check skips
    /// GotoIndex when the snap already shows that page, as after a swipe. A jump made here stamps
    /// the auto-play component's m_StartTime with the current time.
    /// </summary>
    private void InitPoint(Toggle tgle, int index)
    {
        tgle.onValueChanged.RemoveAllListeners();
        tgle.onValueChanged.AddListener((isOn) =>
        {
            if (isOn && m_ScrollRectHorizontalSnap.Index != index)
            {
                m_ScrollRectHorizontalSnap.GotoIndex(index);
                ScrollRectHorizontalSnapAutoPlay comp = m_ScrollRectHorizontalSnap.gameObject.GetComponent<ScrollRectHorizontalSnapAutoPlay>();
                if (comp != null)
                {
                    comp.m_StartTime = Time.time;
                }
            }
        });
    }

    #endregion
}
