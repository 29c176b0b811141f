/*
 * Shows in-app purchase goods in an icon grid split into three tabs: gem, gold and function goods.
 * Awake creates the tab filter and the tap handler and registers them with the layout group. Each
 * tab toggle sets the filter type and rebuilds the layout, and Refresh reloads the goods list from
 * GameData. Tapping an item rejects sold-out goods, buys IAP goods directly, and asks for
 * confirmation first for other types; the purchase itself goes to the onPurchaseGoods delegate.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using com.tellaren.legend.net.protocol;
using Libra.Unity.UI;
using Libra;

public class UIIap : MonoBehaviour, ComIconLayoutGroup.ISupplementalIcon
{
    public delegate void PurchaseGoods(IapGoodsData goodsData);

    [SerializeField]
    private Button m_BtnEsc;

    [SerializeField]
    private ComIconLayoutGroup m_Layout;

    [SerializeField]
    private Toggle m_TglGem;

    [SerializeField]
    private Toggle m_TglGold;

    [SerializeField]
    private Toggle m_TglFunction;

    [SerializeField]
    private Animator[] m_AnimClose;

    [SerializeField]
    private ComLabel m_LabelGoldFingerTimes;

    /// <summary>
    /// Starts as an empty lambda, so it can be invoked without a null check even when nobody
    /// subscribes.
    /// </summary>
    public PurchaseGoods onPurchaseGoods = (goodsData) => { };
    private IapFilter m_IapFilter;

    public UnityAction onTapEsc
    {
        set { m_BtnEsc.onClick.AddListener(value); }
    }

    /// <summary>
    /// Minimum icon count reported to the layout group through ISupplementalIcon, which Awake
    /// registers.
    /// </summary>
    public int GetMinIconCount()
    {
        return 8;
    }

    /// <summary>
    /// Empty grid icon supplied through ISupplementalIcon.
    /// </summary>
    public IconView CreateSupplementalIcon()
    {
        return LegendIapGridIcon.CreateEmptyIcon();
    }

    /// <summary>
    /// Filter handler shared with the layout; its state is the active tab, changed by the tab
    /// toggles.
    /// </summary>
    private class IapFilter : ComIconLayoutGroup.IFilterHandler
    {
        public enum FilterType
        {
            Gem,
            Gold,
            Function
        }

        public FilterType m_FilterType;

        public void Init()
        {

        }

        public void SetFilter(FilterType filterType)
        {
            m_FilterType = filterType;
        }

        /// <summary>
        /// Returns true for goods whose purchase type does not match the active tab and false for
        /// matching goods; the Gem tab matches IAP goods.
        /// </summary>
        public bool IsFilter(IconView iconView)
        {
            // The cast relies on the icon's obj being an IapGoodsData, as the views built by
            // CreateViewList are assumed to be.
            IapGoodsData goodsData = (IapGoodsData)iconView.obj;
            switch (m_FilterType)
            {
                case FilterType.Gem:

                    return goodsData.purchaseType != IapGoodsData.PurchaseType.IAP;
                case FilterType.Gold:
                    return goodsData.purchaseType != IapGoodsData.PurchaseType.Gold;
                case FilterType.Function:
                    return goodsData.purchaseType != IapGoodsData.PurchaseType.Function;
            }
            return false;
        }
    }

    public void SetGoldFingerTimes(int times)
    {
        m_LabelGoldFingerTimes.SetLabel(LocalizationManager.GetInstance().GetString("${UI_SHOP_5}", times));
    }

    public void Refresh(IapGoodsData.PurchaseType iapType)
    {
        // Loads data and rebuilds the layout; the tab toggle handler fires only when isOn actually
        // changes, so the layout is also rebuilt here for the already active tab.
        m_Layout.SetIconData(LegendIapGoodsIcon.CreateViewList(GameData.GetInstance().GetIapGoodsList()));

        switch (iapType)
        {
            case IapGoodsData.PurchaseType.IAP:
                m_TglGem.isOn = true;
                break;
            case IapGoodsData.PurchaseType.Gold:
                m_TglGold.isOn = true;
                break;
            case IapGoodsData.PurchaseType.Function:
                m_TglFunction.isOn = true;
                break;
        }
        // Rebuilding with the filter already set is what makes an unchanged tab show fresh data.
        m_Layout.Build(goCompare: false);
    }

    /// <summary>
    /// Reloads data for whichever tab is active without changing the selection.
    /// </summary>
    public void Refresh()
    {
        m_Layout.SetIconData(LegendIapGoodsIcon.CreateViewList(GameData.GetInstance().GetIapGoodsList()));
        m_Layout.Build(goCompare: false);
    }

    public void PlayClose()
    {
        // Fires the "Close" trigger on every listed animator.
        foreach (Animator anim in m_AnimClose)
        {
            anim.SetTrigger("Close");
        }
    }

    /// <summary>
    /// Each toggle rebuilds only when it turns on; the toggle turning off fires false and is
    /// ignored, so a tab switch causes one rebuild.
    /// </summary>
    private void Awake()
    {
        m_TglGem.onValueChanged.AddListener((bool isOn) => 
            {
                if (isOn)
                {
                    m_IapFilter.SetFilter(IapFilter.FilterType.Gem);
                    m_Layout.Build(goCompare: false);
                }
            });
        m_TglGold.onValueChanged.AddListener((bool isOn) =>
            {
                if (isOn)
                {
                    m_IapFilter.SetFilter(IapFilter.FilterType.Gold);
                    m_Layout.Build(goCompare: false);
                }
            });
        m_TglFunction.onValueChanged.AddListener((bool isOn) =>
            {
                if (isOn)
                {
                    m_IapFilter.SetFilter(IapFilter.FilterType.Function);
                    m_Layout.Build(goCompare: false);
                }
            });

        m_LabelGoldFingerTimes.gameObject.SetActive(false);

        // The filter exists before any toggle can fire, since the handlers above only run after
        // Awake has finished.
        m_IapFilter = new IapFilter();
        m_Layout.SetFilterHandler(m_IapFilter);
        m_Layout.SetSupplementalIcon(this);
        ComSingleSelectOnlyTap singleSelect = ComSelect.Build<ComSingleSelectOnlyTap>(gameObject);
        singleSelect.onSelect = (iconView) =>
            {
                IapGoodsData goodsData = (IapGoodsData)iconView.obj;
                // Sold-out goods only show a warning and are not passed on.
                if (goodsData.soldout)
                {
                    LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_68}"));
                    return;
                }
                if (IapGoodsData.PurchaseType.IAP == goodsData.purchaseType)
                {
                    onPurchaseGoods(goodsData);
                }
                else
                {
                    // Non-IAP goods need confirmation: button 1 buys, and the dialog is closed
                    // whichever button is pressed.
                    LegendRoot.GetInstance().PopQueryDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_8}"), (Libra.AlertDialog alertDialog, byte whichButton, int dialogId) =>
                        {
                            if (1 == whichButton)
                            {
                                onPurchaseGoods(goodsData);
                            }
                            alertDialog.Cancel();
                        });
                }
            };
        m_Layout.SetSelectHandler(singleSelect);
    }
}
