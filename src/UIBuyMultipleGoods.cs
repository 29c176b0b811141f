/*
 * Drives a quantity picker for buying several units of one shop item. SetData fills the icon,
 * texts and price icons from a GoodsData and caps the maximum count. Start wires the slider, the
 * plus and minus buttons and the buy button, and all of them go through the shared buyNum field.
 * Update runs every frame, asks the optional overflow callback whether the current count
 * overflows, and shows a query dialog when it does. CalculatePrice and SetPrice turn buyNum into
 * the displayed cost, and gem goods are split between the player's gameCoin balance and paid
 * currency.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using com.tellaren.legend.net.protocol;
using Qarth;
using com.library.data.module;
using Libra.Unity.UI;
using Libra;

public class UIBuyMultipleGoods : MonoBehaviour
{
    public ComIcon itemIcon;
    public Text quantityText;
    public Text illustrateText;
    public Text maxBuyNumText;
    public Text itemNameText;
    public Text buyNumText;
    public Text costCoinNumText;
    public Text freeCoinNumText;
    public GameObject freeCoinObj;
    public GameObject costCoinObj;
    public Slider numSlider;
    public Button addBtn;
    public Button reduceBtn;
    public Image costCoinImage;
    public Image freeCoinImage;
    public Button buyBtn;
    public Button escBtn;
    public Text costCoinTypeText;
    public Text minNumText;
    public ResFuncScript resFuncScript;
    public GameObject costPanel;
    public RichText m_ViewTips;

    /// <summary>
    /// Signature of the buy callback, which receives the chosen count and the goods shown.
    /// </summary>
    public delegate void TestFunc(int num, GoodsData gData);

    private GoodsData m_GoodsData;

    /// <summary>
    /// Invoked by the buy button with the current buyNum and m_GoodsData; when left null, pressing
    /// buy does nothing.
    /// </summary>
    public TestFunc BuyGoodsEvent;

    //2015-12-15 add 添加一个溢出的处理委托，当数量加减以及直接输入数字的时候，处理道具是否溢出
    public ComMultiTxtItemSelect.CheckBuyMultipleOverflow onCheckBuyMultipleOverflow;
    /// <summary>
    /// Count seen at the end of the previous Update, so the overflow prompt appears only when the
    /// count has just grown past that value.
    /// </summary>
    protected int tempPrevBuy;
    /// <summary>
    /// True while the overflow dialog is open; Update returns early so it cannot open a second
    /// dialog.
    /// </summary>
    protected bool overflowDialogPoping;

    protected bool isOverflowWarned;

    public UnityAction onEscBtn
    {
        set { escBtn.onClick.AddListener(value); }
    }

    /// <summary>
    /// Upper limit on the selectable count; purchaseTimes of 9999 or more are clamped to this
    /// value.
    /// </summary>
    private int Max_Buy_Num_Tag = 9999;

    private int maxBuyNum = 1;

    private int buyNum = 1;

    private int minNum = 1;

    /// <summary>
    /// Wires all input handlers; the slider works on a 0..1 range that maps onto minNum..maxBuyNum.
    /// </summary>
    private void Start()
    {
        // Number of steps between min and max; it is forced to 1 when they are equal so the
        // divisions below never divide by zero.
        int total = maxBuyNum - minNum;
        if (total == 0)
        {
            total = 1;
        }

        // During the CharacterEDU1 tutorial the count starts at the maximum.
        if (TutorialManagerHelper.IsTutorialRunning(TutorialType.CharacterEDU1))
        {
            buyNum = maxBuyNum;
        }

        numSlider.onValueChanged.AddListener((a) =>
        {
            // Maps the slider value to a whole count, e.g. min 1, max 10 gives total 9, and a
            // value of 0.5 gives Math.Round(5.5) = 6.
            buyNum = (int)System.Math.Round(a * total + minNum);
            if (buyNum < minNum) buyNum = minNum;
            if (buyNum > maxBuyNum) buyNum = maxBuyNum;
            // Snaps the slider back onto the step that matches the rounded count, e.g. 6 becomes
            // 5/9, so it never rests between whole numbers.
            numSlider.value = ((buyNum - minNum) * 1.0f / total);
            SetBuyNumText(buyNum);
            SetPrice();
        });

        addBtn.onClick.AddListener(() =>
        {
            // The price is not set here: assigning numSlider.value fires the slider's
            // onValueChanged when the value changes, and that handler calls SetPrice.
            if (buyNum < maxBuyNum)
            {
                buyNum += 1;
                SetBuyNumText(buyNum);
                numSlider.value = ((buyNum - minNum) * 1.0f / total);
            }
        });

        reduceBtn.onClick.AddListener(() =>
        {
            // Mirror of the add button; the count never drops below minNum.
            if (buyNum > minNum)
            {
                buyNum -= 1;
                SetBuyNumText(buyNum);
                numSlider.value = ((buyNum - minNum) * 1.0f / total);
            }
        });

        buyBtn.onClick.AddListener(() =>
        {
            // A null check, because nothing subscribes by default.
            if (BuyGoodsEvent != null)
            {
                BuyGoodsEvent(buyNum, m_GoodsData);
            }
        });
    }

    /// <summary>
    /// Runs every frame and re-syncs the slider, count text and price with buyNum, whichever
    /// control changed it.
    /// </summary>
    void Update()
    {
        // Without an overflow callback the per-frame sync is skipped too, so the slider and
        // buttons alone keep the display current.
        if (onCheckBuyMultipleOverflow == null)
        {
            return;
        }

        if (overflowDialogPoping) return;

        int tempBuyNum = buyNum;
        // Prompts only when the count overflows and has increased since the last frame, so a count
        // that already overflowed and was accepted does not prompt again.
        if (onCheckBuyMultipleOverflow(m_GoodsData, tempBuyNum) && (tempBuyNum > tempPrevBuy))
        {
            overflowDialogPoping = true;
            LegendRoot.GetInstance().PopQueryDialog(LocalizationManager.GetInstance().GetString("${UI_CHA_63}"), (alertDialog, whichBtn, dialogID) =>
            {
                alertDialog.Cancel();

                // Button 1 keeps the overflowing count; any other button lowers it one unit at a
                // time until it no longer overflows or reaches 0.
                if (whichBtn != 1)
                {
                    while (onCheckBuyMultipleOverflow(m_GoodsData, tempBuyNum) && (tempBuyNum != 0))
                    {
                        tempBuyNum--;
                    }
                }

                overflowDialogPoping = false;
                // Applied inside the dialog callback, so the corrected count takes effect only
                // after the player answers.
                buyNum = tempBuyNum;
                int total = maxBuyNum - minNum;
                if (total == 0)
                {
                    total = 1;
                }
                numSlider.value = ((buyNum - minNum) * 1.0f / total);
                SetBuyNumText(buyNum);
                SetPrice();
            });
        }
        else
        {
            buyNum = tempBuyNum;
            int total = maxBuyNum - minNum;
            if (total == 0)
            {
                total = 1;
            }
            numSlider.value = ((buyNum - minNum) * 1.0f / total);
            SetBuyNumText(buyNum);
            SetPrice();
        }

        // Recorded even while the dialog is open, which holds the comparison baseline at the count
        // that triggered it.
        tempPrevBuy = buyNum;
    }

    /// <summary>
    /// Must be called before the price methods run, since SetPrice and CalculatePrice read
    /// m_GoodsData.
    /// </summary>
    public void SetData(GoodsData goodsData)
    {

        // Sets the price sprite on the second child of the resource widget; resType is set only
        // for the six listed goods types and stays unchanged for others.
        PNGs.SetImage(resFuncScript.transform.GetChild(1).GetComponent<Image>(), goodsData.priceIconSpriteName);

        switch (goodsData.goodsType)
        {
            case GoodsData.GoodsType.Arena:
                resFuncScript.resType = ResourceType.ArenaScore;
                break;
            case GoodsData.GoodsType.Gold:
                resFuncScript.resType = ResourceType.Gold;
                break;
            case GoodsData.GoodsType.Dungon:
                resFuncScript.resType = ResourceType.DungeonScore;
                break;
            case GoodsData.GoodsType.Gem:
                resFuncScript.resType = ResourceType.Gem;
                break;
            case GoodsData.GoodsType.DungeonEvent:
                resFuncScript.resType = ResourceType.DungeonEventCoin;
                break;
            case GoodsData.GoodsType.Collection:
                resFuncScript.resType = ResourceType.CollectionCoin;
                break;
            default:
                break;
        }

        m_GoodsData = goodsData;
        // Picks the display source in order: supply goods, then gift goods, then plain goods; only
        // the plain-goods case uses a separate name field.
        if (goodsData.supplyGoods != null)
        {
            itemIcon.SetupIcon(LegendIapGoodsIcon.Create(goodsData.supplyGoods));
            illustrateText.text = goodsData.supplyGoods.desc;
            itemNameText.text = goodsData.supplyGoods.desc;
        }
        else if (goodsData.giftGoods != null)
        {
            itemIcon.SetupIcon(LegendItemIcon.Create(goodsData.giftGoods));
            illustrateText.text = goodsData.giftGoods.desc;
            itemNameText.text = goodsData.giftGoods.desc;
        }
        else
        {
            itemIcon.SetupIcon(LegendItemIcon.Create(goodsData.goods));
            illustrateText.text = goodsData.goods.desc;
            itemNameText.text = goodsData.goods.name;
        }
        quantityText.text = goodsData.purchaseTimes + "";

        // Pay-only goods get a bracketed localized label as the first line of the description.
        if (goodsData.isPayOnly)
        {
            illustrateText.text = "【" + LocalizationManager.GetInstance().GetString("${UI_SHOP_25}") + "】" + System.Environment.NewLine + illustrateText.text;
        }

        // Example: purchaseTimes 20 gives a maximum of 20, while 15000 is clamped to 9999.
        if (goodsData.purchaseTimes < Max_Buy_Num_Tag)
        {
            maxBuyNum = goodsData.purchaseTimes;
        }
        else
        {
            maxBuyNum = Max_Buy_Num_Tag;
        }
        maxBuyNumText.text = maxBuyNum + "";
        // Resets the slider and count text to the minimum; buyNum itself is not reset here.
        numSlider.value = 0;
        SetBuyNumText(minNum);

        PNGs.SetImage(freeCoinImage, goodsData.priceIconSpriteName);
        PNGs.SetImage(costCoinImage, goodsData.priceIconSpriteName);

        SetPrice();

        if (goodsData.isPayOnly)
        {
            // Pay-only goods show a tip built from the player's gempay value; for other goods the
            // tip object is hidden.
            m_ViewTips.SetRichText(LocalizationManager.GetInstance().GetString("${UI_SUM_17}", GameData.GetInstance().gempay));
        }
        else
        {
            m_ViewTips.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the count from outside and moves tempPrevBuy along with it, so the next Update does not
    /// treat this change as growth that needs an overflow prompt.
    /// </summary>
    public void SetCurrentNum(int num)
    {
        int total = maxBuyNum - minNum;
        if (total == 0)
        {
            total = 1;
        }
        buyNum = num;
        tempPrevBuy = buyNum;
        numSlider.value = ((num - minNum) * 1.0f / total);
        SetBuyNumText(num);
        SetPrice();
    }

    /// <summary>
    /// Only stores and shows the minimum; the slider and count are not recomputed here.
    /// </summary>
    public void SetMinNum(int num)
    {
        minNum = num;
        minNumText.text = minNum + "";
    }

    public void SetCostPanelDisable()
    {
        costPanel.SetActive(false);
    }

    /// <summary>
    /// Total price for buyNum units, where the first unit may use a daily-first discount price.
    /// </summary>
    protected int CalculatePrice()
    {        
        int limitedTimeDFP = -1;
        // A limited-time discount (any value but -1) takes precedence and applies only inside its
        // start/end window by network time; outside that window the plain daily discount is not
        // used either.
        if (m_GoodsData.limitedTimeDailyFirstDiscountPrice != -1)
        {
            System.DateTime currentTime = TimeUtil.GetNetworkTime();
            if (currentTime >= m_GoodsData.limitedDFDStartTime && currentTime < m_GoodsData.limitedDFDEndTime)
            {
                limitedTimeDFP = m_GoodsData.limitedTimeDailyFirstDiscountPrice;
            }
        }
        else if(m_GoodsData.dailyFirstDiscountPrice > 0)
        {
            // The plain daily-first discount counts only when it is positive.
            limitedTimeDFP = m_GoodsData.dailyFirstDiscountPrice;
        }
        
        if (limitedTimeDFP != -1)
        {
            var energyMarkets = GameData.GetInstance().Player.playerShop.energyMarkets;
            int energyMarketValue = 0;
            // An entry for the goods' position is read as a record of purchases; a missing key
            // counts as 0.
            if (energyMarkets.ContainsKey((short)m_GoodsData.position))
            {
                energyMarketValue = energyMarkets[(short)m_GoodsData.position];
            }
            if (energyMarketValue == 0)
            {
                // Example: price 10, discount 5, buyNum 3 gives 2*10 + 5 = 25; a count of 0 costs
                // 0.
                return buyNum > 0 ? (buyNum - 1) * m_GoodsData.price + limitedTimeDFP : 0;
            }
            else
            {
                return buyNum * m_GoodsData.price;
            }
        }
        else
        {
            return buyNum * m_GoodsData.price;
        }
    }

    /// <summary>
    /// Updates the cost texts for the current buyNum; only gem goods use CalculatePrice's discount
    /// logic.
    /// </summary>
    private void SetPrice()
    {        
        if (m_GoodsData.goodsType == GoodsData.GoodsType.Gem)
        {
            int price = CalculatePrice();

            // With a positive gameCoin balance the cost can be drawn from that balance first;
            // otherwise the full price shows as paid cost.
            if (GameData.GetInstance().Player.gameCoin > 0)
            {
                // Pay-only goods show the per-unit gemFree and gemPay amounts multiplied by the
                // count, and hide either part when it is 0.
                if (m_GoodsData.isPayOnly)
                {
                    if (m_GoodsData.gemFree != 0)
                    {
                        freeCoinNumText.text = (m_GoodsData.gemFree * buyNum) + "";
                        freeCoinObj.SetActive(true);
                    }
                    else
                    {
                        freeCoinObj.SetActive(false);
                    }

                    if (m_GoodsData.gemPay != 0)
                    {
                        costCoinNumText.text = (m_GoodsData.gemPay * buyNum) + "";
                        costCoinObj.SetActive(true);
                    }
                    else
                    {
                        costCoinObj.SetActive(false);
                    }
                }
                else
                {

                    // Example: gameCoin 30 and price 50 show 30 from the balance and 20 paid; with
                    // gameCoin 60 only the free part (50) shows.
                    if (GameData.GetInstance().Player.gameCoin < price)
                    {
                        freeCoinNumText.text = GameData.GetInstance().Player.gameCoin + "";
                        costCoinNumText.text = (price - GameData.GetInstance().Player.gameCoin) + "";
                        costCoinObj.SetActive(true);
                        freeCoinObj.SetActive(true);
                    }
                    else
                    {
                        freeCoinNumText.text = price + "";
                        costCoinObj.SetActive(false);
                        freeCoinObj.SetActive(true);
                    }
                }
            }
            else
            {
                costCoinNumText.text = price + "";
                freeCoinObj.SetActive(false);
                costCoinObj.SetActive(true);
            }
        }
        else
        {
            // Non-gem goods get a currency label only for Arena and DungeonEvent; any other type
            // gets an empty label.
            switch (m_GoodsData.goodsType)
            {
                case GoodsData.GoodsType.Arena:
                    costCoinTypeText.text = LocalizationManager.GetInstance().GetString("${UI_ARE_61}");
                    break;
                case GoodsData.GoodsType.DungeonEvent:
                    costCoinTypeText.text = LocalizationManager.GetInstance().GetString("${UI_SHOP_23}");
                    break;
                default:
                    costCoinTypeText.text = "";
                    break;
            }
            // A flat price for non-gem goods, with no discounts applied.
            costCoinNumText.text = (buyNum * m_GoodsData.price) + "";
            freeCoinObj.SetActive(false);
            costCoinObj.SetActive(true);
        }
    }

    /// <summary>
    /// 设置数量
    /// </summary>
    /// <param name="num"></param>
    private void SetBuyNumText(int num)
    {
        // Count text built from a localized format string with the count as its argument.
        buyNumText.text = LocalizationManager.GetInstance().GetString("${UI_SHOP_15}", num);
    }

}
