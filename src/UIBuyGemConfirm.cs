/*
 * Fills a gem purchase confirmation dialog from an IapGoodsData and exposes its buy and escape
 * buttons as listener setters. SetData adds any event bonus to the base gem amounts. It then
 * writes the total, paid and free parts through the same localized format string.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBuyGemConfirm : MonoBehaviour 
{
    public Text nameText;
    public Text numText;
    public Libra.Unity.UI.RichText priceText;
    public Text haveNumText;
    public Text gemPayText;
    public Text gemFreeText;
    public Button buyBtn;
    public Button escBtn;
    public GameObject diankaObj;
    public Button chongzhiBtn;
    public Text diankaText;

    protected IapGoodsData m_GoodsData;

    /// <summary>
    /// These setters add listeners, so assigning twice makes one click call both.
    /// </summary>
    public UnityEngine.Events.UnityAction onEscBtn
    {
        set
        {
            escBtn.onClick.AddListener(value);
        }
    }
    public UnityEngine.Events.UnityAction onBuyBtn
    {
        set
        {
            buyBtn.onClick.AddListener(value);
        }
    }

    // Use this for initialization
    void Start () {
        diankaObj.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetData(IapGoodsData goodsData)
    {
        m_GoodsData = goodsData;
        var iapTable = legend.battle.logic.IapReader.GetInstance().GetTable(m_GoodsData.iapid);
        int extraGem = 0, extraGemPay = 0;
        // Without an iapEvent both extras stay 0. Example: gem 100, gemPay 50, extraGem 10 and
        // extraGemPay 5 give a total of 165, a paid part of 55 and a free part of 110.
        if (goodsData.iapEvent != null)
        {
            extraGem = goodsData.iapEvent.extraGem;
            extraGemPay = goodsData.iapEvent.extraGemPay;
        }
        nameText.text = LocalizationManager.GetInstance().GetString(goodsData.name);
        numText.text = LocalizationManager.GetInstance().GetString("${UI_SUM_36}", goodsData.gem + goodsData.gemPay + extraGem + extraGemPay);
        priceText.SetRichText(LocalizationManager.GetInstance().GetString(goodsData.priceTxt));
        haveNumText.text = GameData.GetInstance().gem.ToString();
        gemPayText.text = LocalizationManager.GetInstance().GetString("${UI_SUM_36}", goodsData.gemPay + extraGemPay);
        gemFreeText.text = LocalizationManager.GetInstance().GetString("${UI_SUM_36}", goodsData.gem + extraGem);
        // A month card overrides the total and free lines with a fixed 6000 after the general
        // values are written, while the paid line keeps its computed value.
        if (goodsData.iapType == IapGoodsData.IapType.MonthCard)
        {
            numText.text = LocalizationManager.GetInstance().GetString("${UI_SUM_36}", 6000);
            gemFreeText.text = LocalizationManager.GetInstance().GetString("${UI_SUM_36}", 6000);
        }
    }
}
