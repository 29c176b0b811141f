/*
 * Shows a single time-limited special offer. Refresh reads the offer and its countdown from
 * GameData, fills the description, discount and price texts, and lists the bundled items. Update
 * copies the remaining-time string each frame once a countdown exists. The purchase button passes
 * the current offer to onPurchaseGoods. Awake hides both effects, and Start, run as a coroutine,
 * plays the appear effect for two seconds and then switches to the loop effect.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using com.tellaren.legend.net.protocol;
using System.Collections;
using System.Collections.Generic;
using Libra;
using Libra.Unity.UI;

public class UISpecialShop : MonoBehaviour
{
    public delegate void PurchaseGoods(IapGoodsData goodsData);

    [SerializeField]
    private Button m_BtnEsc;

    [SerializeField]
    private Button m_BtnPurhcase;

    [SerializeField]
    private Text m_TxtTime;

    [SerializeField]
    private Text m_ItemDesc;

    [SerializeField]
    private Text m_TxtOff;

    [SerializeField]
    private RichText m_TxtPrevPrice;

    [SerializeField]
    private RichText m_TxtCurPrice;

    [SerializeField]
    private ComIconLayoutGroup m_Layout;

    [SerializeField]
    private GameObject m_ObjAppearEffect;

    [SerializeField]
    private GameObject m_ObjLoopEffect;

    /// <summary>
    /// Null until Refresh runs, so the timer text stays unchanged before then.
    /// </summary>
    private CountDownData m_CountDownData;

    private IapGoodsData m_IapGoodsData;

    /// <summary>
    /// Starts as an empty lambda, so the purchase button can invoke it without a null check.
    /// </summary>
    public PurchaseGoods onPurchaseGoods = (goodsData) => { };

    public UnityAction onTapEsc
    {
        set { m_BtnEsc.onClick.AddListener(value); }
    }

    public void Refresh()
    {
        m_CountDownData = GameData.GetInstance().GetSpecialShopTimeLimit();
        m_IapGoodsData = GameData.GetInstance().GetSpecialShopItem();
        m_ItemDesc.text = LocalizationManager.GetInstance().GetString("${LOC_OTHER_3}", m_IapGoodsData.name);
        m_TxtOff.text = m_IapGoodsData.goodsExtraTxt;     
        m_TxtPrevPrice.SetRichText(m_IapGoodsData.priceTxt);
        m_TxtCurPrice.SetRichText(m_IapGoodsData.offPriceTxt);
        m_Layout.SetIconData(LegendItemIcon.Create(m_IapGoodsData.itemList));
        // A new ItemCountUpdate handler is attached on every Refresh before the layout rebuilds.
        m_Layout.SetUpdateHandler(new ItemCountUpdate());
        m_Layout.Build(goCompare: false);
    }

    private void Update()
    {
        if (m_CountDownData != null)
        {
            m_TxtTime.text = m_CountDownData.remainingTimeStr;
        }
    }

    private void Awake()
    {
        m_BtnPurhcase.onClick.AddListener(() =>
        {
            // Sends whatever offer the last Refresh loaded, which is null if Refresh was never
            // called.
            onPurchaseGoods(m_IapGoodsData);
        });
        m_ObjAppearEffect.SetActive(false);
        m_ObjLoopEffect.SetActive(false);
    }

    /// <summary>
    /// Runs after Awake has hidden both effects, so the appear effect always starts from a hidden
    /// state.
    /// </summary>
    private IEnumerator Start()
    {
        m_ObjAppearEffect.SetActive(true);
        yield return new WaitForSeconds(2.0f);
        m_ObjAppearEffect.SetActive(false);
        m_ObjLoopEffect.SetActive(true);
    }
}
