/*
 * Icon cell for one banner: SetContent loads the poster image by URL and name when a poster getter
 * is assigned.
 */
using UnityEngine;
using Libra.Unity.UI;
using UnityEngine.UI;

public class ComBannerView : ComIcon {
    #region Inspector
    [SerializeField]
    private RawImageGetter m_ImgPosterGetter;
    #endregion

    #region Public
    public void SetContent(BannerData data)
    {
        if (m_ImgPosterGetter != null)
        {
            m_ImgPosterGetter.LoadImage(data.posterUrl, data.posterName);
        }
    }
    #endregion
}
