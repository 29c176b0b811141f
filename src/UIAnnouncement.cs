/*
 * Renders one announcement's detail page by cloning a hidden template for each content item and
 * stacking the clones under m_LayoutContent in list order. Awake hides the templates so only
 * clones appear. Items with a hyperlink get a click handler that passes the link to onTapUrl,
 * which the owner sets.
 */
using UnityEngine.UI;
using Libra.Unity.UI;
using System.Collections.Generic;
using Libra.Unity;
using UnityEngine;

public class UIAnnouncement : BaseUGUI
{
    #region Subscription
    public UnityEngine.Events.UnityAction<string> onTapUrl = (a) => { };
    #endregion

    #region Inspector
    [SerializeField]
    private Button m_BtnEsc;
    [SerializeField]
    private RichText m_RichTxtTitle;
    [SerializeField]
    private Text m_TxtTitle;
    [SerializeField]
    private Text m_TxtDate;
    [SerializeField]
    private GameObject m_TemplateImgTitle;
    [SerializeField]
    private GameObject m_TemplateTitle;
    [SerializeField]
    private GameObject m_TemplateSubtitle;
    [SerializeField]
    private GameObject m_TemplateImg;
    [SerializeField]
    private GameObject m_TemplateContent;
    [SerializeField]
    private Transform m_LayoutContent;
    #endregion

    #region Public
    /// <summary>
    /// Each assignment adds another listener to the Esc button rather than replacing earlier ones.
    /// </summary>
    public UnityEngine.Events.UnityAction onTapEsc
    {
        set { m_BtnEsc.onClick.AddListener(value); }
    }

    /// <summary>
    /// Title and date come from the record; then each item is built from the template that matches
    /// its itemType.
    /// </summary>
    public void Refresh(AnnouncementData announcementData)
    {
        m_RichTxtTitle.SetRichText(announcementData.subject);
        m_TxtDate.text = announcementData.releasedate;
        List<AnnouncementItemData> dataList = announcementData.announcementItemList;
        foreach (AnnouncementItemData data in dataList)
        {
            GameObject obj = null;
            switch (data.itemType)
            {
                case AnnouncementItemData.ItemType.ImageTitle:
                    obj = GameObject.Instantiate(m_TemplateImgTitle);
                    // Clones of the inactive templates start inactive too, so each one is switched
                    // on.
                    obj.SetActive(true);
                    obj.GetComponentInChildren<RawImageGetter>().LoadImage(data.richTextData.rawImgUrl, data.richTextData.imgName);
                    break;
                case AnnouncementItemData.ItemType.Title:
                    obj = GameObject.Instantiate(m_TemplateTitle);
                    obj.SetActive(true);
                    obj.GetComponentInChildren<RichText>().SetRichText(data.richTextData.txtStr);
                    break;
                case AnnouncementItemData.ItemType.Subtitle:
                    obj = GameObject.Instantiate(m_TemplateSubtitle);
                    obj.SetActive(true);
                    obj.GetComponentInChildren<Text>().text = data.richTextData.txtStr;
                    // Subtitles may carry an optional image; it loads only when the URL is not the
                    // empty string.
                    if (data.richTextData.rawImgUrl != string.Empty)
                    {
                        obj.GetComponentInChildren<RawImageGetter>().LoadImage(data.richTextData.rawImgUrl, data.richTextData.imgName);
                    }
                    break;
                case AnnouncementItemData.ItemType.ContentImg:
                    obj = GameObject.Instantiate(m_TemplateImg);
                    obj.SetActive(true);
                    obj.GetComponentInChildren<RawImageGetter>().LoadImage(data.richTextData.rawImgUrl, data.richTextData.imgName);
                    _SetUrlListener(obj, data);
                    break;
                case AnnouncementItemData.ItemType.Content:
                    obj = GameObject.Instantiate(m_TemplateContent);
                    obj.SetActive(true);
                    obj.GetComponentInChildren<Text>().text = data.richTextData.txtStr;
                    break;
                // Links reuse the plain content template and differ only by the click listener.
                case AnnouncementItemData.ItemType.Link:
                    obj = GameObject.Instantiate(m_TemplateContent);
                    obj.SetActive(true);
                    obj.GetComponentInChildren<Text>().text = data.richTextData.txtStr;
                    _SetUrlListener(obj, data);
                    break;
            }
            // SetParent keeps the world transform by default, so the local scale is reset to one
            // to undo any scaling from the new parent.
            obj.transform.SetParent(m_LayoutContent);
            obj.transform.localScale = Vector3.one;
        }
    }
    #endregion

    #region MonoBehaviour
    /// <summary>
    /// Templates are hidden as soon as the component wakes, before any Refresh clones them.
    /// </summary>
    void Awake()
    {
        m_TemplateImgTitle.SetActive(false);
        m_TemplateImg.SetActive(false);
        m_TemplateTitle.SetActive(false);
        m_TemplateSubtitle.SetActive(false);
        m_TemplateContent.SetActive(false);
    }
    #endregion

    #region Misc.
    /// <summary>
    /// Adds a Button only when the item has a non-empty hyperlink, so other clones stay
    /// non-interactive; transition None keeps the clone's look unchanged on press, and the lambda
    /// captures itemData so each clone sends its own link.
    /// </summary>
    private void _SetUrlListener(GameObject obj, AnnouncementItemData itemData)
    {
        if (!string.IsNullOrEmpty(itemData.richTextData.hyperlink))
        {
            Button btn = obj.AddComponent<Button>();
            btn.transition = Selectable.Transition.None;
            btn.onClick.AddListener(() =>
            {
                onTapUrl(itemData.richTextData.hyperlink);
            });
        }
    }
    #endregion
}
