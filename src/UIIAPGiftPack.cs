/*
 * Shows the purchasable gift packs (IAP table rows of type 5) as a selectable list with a detail
 * panel for the selected pack. Start sends an IAP refresh request and waits for its response. It
 * then calls Refresh, which rebuilds the list, picks a default pack and fills the panel through
 * SetContent. Clicking a list item goes to OnItemEvent, which moves the selection and calls
 * SetContent again. After that, Start rewrites the price label every 0.2 s and Update swaps the
 * active and greyed button and poster every frame, so both follow the pack's availability and
 * remaining amount.
 */
using static g.txt.TXTFactory;
using Libra.Unity;
using Libra.Unity.UI;
using legend.battle.logic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class UIIAPGiftPack : BaseUGUI
{
    public Transform itemParent;

    public GameObject templateObj;

    public OnItem onItem;

    public Button escBtn;

    public Button iapBtn;
    public GameObject iapGreyBtn;

    private GameObject bgObj;
    private GameObject imageObj;
    public GameObject frame;

    /// <summary>
    /// The selected pack. It is null until Refresh finds an open pack, and SetContent, Update and
    /// the Start loop do nothing while it is null.
    /// </summary>
    public IAPGiftPackData currentGp;
    [SerializeField]
    private RawImageGetter m_ImgPosterGetter;
    [SerializeField]
    private RawImageGetter m_ImgGreyPosterGetter;

    private List<GPItem> gpList = new List<GPItem>();

    /// <summary>
    /// Set only by RefreshIAPCommandResponse. Start polls it before it reads the IAP table.
    /// </summary>
    protected bool initIAPInfo;


    public delegate void OnItem(StoreData storeData);

    [SerializeField]
    private RichText iapBtnText;
    [SerializeField]
    private RichText iapGreyBtnText;

    public void SetContent()
    {
        
        if (currentGp != null)
        {
            // SplitImgUrl returns the sub path first and the directory second, while LoadImage
            // takes them in the opposite order.
            var arr = RichTextManager.SplitImgUrl(currentGp.iapTable.banner_url);
            var sub_url = arr[0];
            var first_dir = arr[1];

            // Both posters load the same banner; the availability branch below only decides which
            // RawImage is enabled.
            m_ImgGreyPosterGetter.LoadImage(first_dir, sub_url);
            m_ImgPosterGetter.LoadImage(first_dir, sub_url);

            if (!currentGp.IsAvailable())
            {
                iapBtn.gameObject.SetActive(false);
                iapGreyBtn.gameObject.SetActive(true);
                m_ImgGreyPosterGetter.GetComponent<RawImage>().enabled = true;
                m_ImgPosterGetter.GetComponent<RawImage>().enabled = false;
            }
            else
            {
                iapBtn.gameObject.SetActive(true);
                iapGreyBtn.gameObject.SetActive(false);
                m_ImgGreyPosterGetter.GetComponent<RawImage>().enabled = false;
                m_ImgPosterGetter.GetComponent<RawImage>().enabled = true;
            }

            string priceStr = string.Empty;
            priceStr = "<img src = \"icon_frey\"></img>  " + currentGp.iapTable.money;
            // Only this last assignment reaches the labels; the Start loop then rewrites them with
            // its own formatting.
            priceStr = "￥" + currentGp.iapTable.money / 100;
            priceStr += "  " + LocalizationManager.GetInstance().GetString("${UI_SHOP_29}") + "(" + currentGp.GetAmountLeft() + "/" + currentGp.iapTable.amount + ")";
            iapBtnText.SetRichText(priceStr);
            iapGreyBtnText.SetRichText(priceStr);
        }

    }

    public UnityAction onEscBtn
    {
        // Each assignment adds one more click listener and keeps any already added.
        set
        {
            escBtn.onClick.AddListener(value);
        }
    }

    public UnityAction onIapBtn
    {
        set
        {
            iapBtn.onClick.AddListener(value);
        }
    }


    void RefreshIAPCommandResponse(LResponse response)
    {
        var resp = response as RefreshIAPCommandResponse;
        initIAPInfo = true;
    }

    private void Refresh()
    {
        // Walks every IAP table row; the index counts only the gift packs that are open, so pack
        // indices run 0, 1, 2… in table order.
        Dictionary<int, TXTiap>.ValueCollection.Enumerator tiapWithIdMap = legend.battle.logic.IapReader.GetInstance().GetEnumerator();
        int index = 0;

        // Old items are destroyed first, so calling Refresh again rebuilds the list without
        // duplicates.
        foreach (var item in gpList)
        {
            DestroyImmediate(item.gameObject);
        }
        gpList.Clear();

        bool setDefault = false;
        while (tiapWithIdMap.MoveNext())
        {
            var txtIap = tiapWithIdMap.Current;

            if (txtIap.type == 5)
            {
                IAPGiftPackData igp = new IAPGiftPackData();
                igp.index = index;
                igp.iapTable = txtIap;

                if (igp.IsOpen())
                {
                    // The first open pack is taken as a fallback. The first open pack that is also
                    // available then replaces it, and setDefault stops any later pack from taking
                    // over. Example: open packs A (sold out) and B (available) give currentGp = B.
                    if (index == 0)
                    {
                        currentGp = igp;
                    }

                    if (!setDefault)
                    {
                        if (igp.IsAvailable())
                        {
                            currentGp = igp;
                            setDefault = true;
                        }
                    }
                    SetItem(igp);
                    ++index;
                }
            }
        }

        // The selection is matched by index here; OnItemEvent matches it by reference.
        foreach (var item in gpList)
        {
            if (item.data.index == currentGp.index)
            {
                item.Enable(true);
            }
            else
            {
                item.Enable(false);
            }
        }

        SetContent();
    }

    IEnumerator Start()
    {
        // The frame's scale is reset to 1 only on screens wider than 1.6:1.
        if (Screen.width * 1.0f / Screen.height > 1.6f)
        {
            frame.GetComponent<RectTransform>().localScale = Vector3.one;
        }

        var request = new RefreshIAPCommandRequest();
        NetworkManager.GetHandler().SendRequest(request);
        NetworkManager.GetHandler().RegisterResponseReceiver(1140,
            RefreshIAPCommandResponse);

        transform.Find("Mask/BG").GetComponent<Image>().color = new Color(1, 1, 1);

        // Yields one frame at a time until the 1140 response arrives. If it never arrives, Refresh
        // is never called.
        while (!initIAPInfo)
        {
            yield return 0;
        }

        Refresh();


        while (true)
        {
            if (currentGp != null)
            {
                string desc = string.Empty;
                desc = "<img src = \"icon_frey\"></img>  " + currentGp.iapTable.money;
                // Money is in hundredths. Example: 600 is shown as "￥6" and 648 as "￥6.48".
                if (currentGp.iapTable.money % 100 == 0)
                {
                    desc = "￥" + currentGp.iapTable.money / 100;
                }
                else
                {
                    float iapMoney = currentGp.iapTable.money * 1.0f / 100;
                    desc = "￥" + string.Format("{0:F2}",iapMoney);
                }
                // The label ends with the remaining and total amounts, for example "(2/5)".
                string iapText = desc + "  " + LocalizationManager.GetInstance().GetString("${UI_SHOP_29}") 
                    + "(" + currentGp.GetAmountLeft() + "/" + currentGp.iapTable.amount + ")";
                iapBtnText.SetRichText(iapText);
                iapGreyBtnText.SetRichText(iapText);
                
            }

            yield return new WaitForSeconds(0.2f);
        }
    }

    void Update()
    {
        if (currentGp != null)
        {
            if (!currentGp.IsAvailable())
            {
                iapBtn.gameObject.SetActive(false);
                iapGreyBtn.gameObject.SetActive(true);
                m_ImgGreyPosterGetter.GetComponent<RawImage>().enabled = true;
                m_ImgPosterGetter.GetComponent<RawImage>().enabled = false;
            }
            else
            {
                iapBtn.gameObject.SetActive(true);
                iapGreyBtn.gameObject.SetActive(false);
                m_ImgGreyPosterGetter.GetComponent<RawImage>().enabled = false;
                m_ImgPosterGetter.GetComponent<RawImage>().enabled = true;
            }
        }
    }

    public GPItem SetItem(IAPGiftPackData gp)
    {
        // Clones the template into itemParent, hooks its click to OnItemEvent and records it in
        // gpList so that Refresh can destroy it later.
        var goItem = Instantiate(templateObj);
        goItem.SetActive(true);
        goItem.transform.SetParent(itemParent);

        goItem.transform.localScale = Vector3.one;
        GPItem si = goItem.GetComponent<GPItem>();
        si.SetData(gp);
        AddBtnDelegateEvent(goItem, OnItemEvent);
        gpList.Add(goItem.GetComponent<GPItem>());

        return si;
    }
    private void OnItemEvent(GameObject obj)
    {
        currentGp = obj.GetComponent<GPItem>().data;
        foreach (var item in gpList)
        {
            if (item.data == currentGp)
            {
                item.Enable(true);
            }
            else
            {
                item.Enable(false);
            }
        }
        SetContent();
    }

}
