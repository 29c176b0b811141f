/*
 * Shows one announcement entry as an icon cell: SetContent copies the subject and release date
 * into text fields and asks the poster getter to load the banner image by URL and name, skipping
 * any field left unassigned.
 */
using UnityEngine;
using Libra.Unity.UI;
using UnityEngine.UI;
using Libra;

public class ComAnnouncementItem : ComIcon {

    #region Inspector
    [SerializeField]
    Text m_TxtName;
    [SerializeField]
    Text m_TxtData;
    [SerializeField]
    RawImageGetter m_ImgPosterGetter;
    [SerializeField]
    GameObject m_ObjNew;
    #endregion
    #region Public
    public void SetContent(AnnouncementData data)
    {
        if (m_TxtName != null)
        {
            m_TxtName.text = data.subject;
        }
        if (m_TxtData != null)
        {
            m_TxtData.text = data.releasedate;
        }
        if (m_ImgPosterGetter != null)
        {
            m_ImgPosterGetter.LoadImage(data.banner.posterUrl, data.banner.posterName);
        }
    }

    #endregion
}
