/*
 * Opens a single announcement as a pop-up view: on creation it loads the prefab, closes on Esc,
 * sends tapped links to HyperLinkProcessor and fills the view from the data given to the
 * constructor.
 */
using UnityEngine;
using Libra.Unity.UI;
using UnityEngine.UI;

public class LogicAnnouncement : LIBUnityUIObj<UIAnnouncement>
{
    #region Misc
    private AnnouncementData m_AnnouncementData;
    #endregion

    public LogicAnnouncement(AnnouncementData data)
    {
        m_AnnouncementData = data;
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        SetPrefab("UI/System/UIAnnouncement", string.Empty);
        UIScript.onTapEsc = Finish;
        UIScript.onTapUrl = (url) =>
        {
            HyperLinkProcessor.Process(url);
        };
        UIScript.Refresh(m_AnnouncementData);
    }

    protected override bool GetPop()
    {
        return true;
    }
}
