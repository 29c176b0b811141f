/*
 * View for a refreshable goods shop. Refresh copies a ShopData into texts, sprites and the icon
 * layout, and loads the 3D background only once. Awake wires icon taps and the refresh button to
 * the public callbacks. Update shows the countdown and fires onAutoRrefresh when it runs out. The
 * owning logic sets these callbacks and calls Refresh again whenever new data arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using Libra.Unity.UI;

public class UIBaseShop : MonoBehaviour
{
    public delegate void PurchaseGoods(GoodsData goodsData);

    [SerializeField]
    Transform m_SceneRoot;

    [SerializeField]
    Button m_BtnEsc;
    /// <summary>
    /// Each assignment adds another listener instead of replacing the previous one.
    /// </summary>
    public UnityEngine.Events.UnityAction onTapEsc
    {
        set
        {
            m_BtnEsc.onClick.AddListener(value);
        }
    }

    [SerializeField]
    Button m_BtnRefresh;
    public UnityEngine.Events.UnityAction onTapRefresh = () => { };

    [SerializeField]
    Text m_TxtCountdown;
    [SerializeField]
    Text m_TxtRefreshPrice;
    [SerializeField]
    Text m_TxtTitleBg;

    [SerializeField]
    GameObject m_TimeRefreshPanel;

    [SerializeField]
    ResFuncScript m_ResFuncScript;

    [SerializeField]
    Image m_ImgPriceType;
    [SerializeField]
    Image m_ImgTitleBg;
    [SerializeField]
    Image m_ImgBg;
    [SerializeField]
    Image m_ImgLeftShadow;
    [SerializeField]
    Image m_ImgRightShadow;

    [SerializeField]
    ComIconLayoutGroup m_Layout;
    [SerializeField]
    Image m_ImgRefreshPrice;

    public PurchaseGoods onPurchaseGoods = (GoodsData goodsData) => { };

    ShopData m_ShopData;
    /// <summary>
    /// Latch that lets onAutoRrefresh fire only once per expiry; Refresh clears it, so the next
    /// data can trigger it again.
    /// </summary>
    bool m_IsAutoRrefresh = false;

    public UnityEngine.Events.UnityAction onAutoRrefresh = () => { };

    GameObject m_3DBgPrefab;

    public void Refresh(ShopData shopData)
    {
        m_ShopData = shopData;
        m_ResFuncScript.resType = shopData.normalCoinType;
        m_TxtRefreshPrice.text = "" + shopData.refreshPrice;
        m_TxtTitleBg.text = shopData.shopTitleText;

        PNGs.SetImage(m_ImgPriceType, shopData.normalPriceIconSpriteName);
        PNGs.SetImage(m_ImgBg, shopData.bgIconSpriteName);
        PNGs.SetImage(m_ImgTitleBg, shopData.titleBgIconSpriteName);
        PNGs.SetImage(m_ImgLeftShadow, shopData.bgShadowIconSpriteName);
        PNGs.SetImage(m_ImgRightShadow, shopData.bgShadowIconSpriteName);
        PNGs.SetImage(m_ImgRefreshPrice, shopData.refreshPriceIconSpriteName);

        var goodslist = shopData.goodsList;
        // A null goods list leaves the previous icons in place.
        if(goodslist != null)
        {
            m_Layout.SetIconData(LegendGoodsIcon.CreateViewList(goodslist));
            m_Layout.Build();
        }

        m_IsAutoRrefresh = false;

        // Loaded only on the first Refresh; later data with a different shop3DBGPrefabPath keeps
        // the first background.
        if(m_3DBgPrefab == null)
        {
            m_3DBgPrefab = Libra.Unity.ResourcesLoad.LoadAsset(shopData.shop3DBGPrefabPath);
            m_3DBgPrefab.transform.SetParent(m_SceneRoot);
            m_3DBgPrefab.transform.localPosition = Vector3.zero;
            m_3DBgPrefab.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Shows or hides the refresh button and the countdown panel together.
    /// </summary>
    public void SetRefreshTimePanel(bool enable)
    {
        m_BtnRefresh.gameObject.SetActive(enable);
        m_TimeRefreshPanel.gameObject.SetActive(enable);


    }

    void Awake()
    {
        var selector = ComSelect.Build<ComSingleSelectOnlyTap>(gameObject);
        selector.onSelect = (IconView iconView) =>
        {
            var goodsData = (GoodsData)iconView.obj;
            // Goods whose purchaseTimes is zero or less can be tapped, but no purchase callback
            // runs.
            if(goodsData.purchaseTimes > 0)
            {
                onPurchaseGoods.Invoke(goodsData);
            }
        };
        m_Layout.SetSelectHandler(selector);

        m_BtnRefresh.onClick.AddListener(() =>
        {
            onTapRefresh.Invoke();
        });
    }

    void Update()
    {
        if(m_ShopData != null)
        {
            m_TxtCountdown.text = m_ShopData.countDownData.remainingTimeStr;

            // Example: the countdown reaches zero, onAutoRrefresh sends GetItemMarketRequest, and
            // the latch holds on every later frame until the reply leads LogicNormalShop to call
            // Refresh.
            if(!m_IsAutoRrefresh)
            {
                if(m_ShopData.countDownData.isTimeUp)
                {
                    onAutoRrefresh.Invoke();
                    m_IsAutoRrefresh = true;
                }
            }
        }
    }
}
