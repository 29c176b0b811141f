/*
 * Runs the normal item market screen: it loads the UIShop prefab into a UIBaseShop view and turns
 * the view's refresh, purchase and countdown-expiry callbacks into server requests. The displayed
 * data always comes from GameData's normal shop data. That data is read again on creation and
 * whenever one of three market messages arrives. The three receivers registered in OnCreate are
 * cancelled in OnDestroy.
 */
using UnityEngine;
using Libra.Unity.UI;
using UnityEngine.Events;
using Libra.Unity;

public class LogicNormalShop : LIBUnityUIObj<UIBaseShop>
{
    protected override void OnCreate()
    {
        base.OnCreate();

        SetPrefab("UI/Shop/UIShop");

        UIScript.onTapEsc = Finish;
        UIScript.onTapRefresh = () =>
        {
            NetworkManager.GetHandler().SendRequest(new UpdateItemMarketRequest());
        };
        // The whole GoodsData is sent, and the view calls this only for goods whose purchaseTimes
        // is above zero.
        UIScript.onPurchaseGoods = (GoodsData goodsData) =>
        {
            NetworkManager.GetHandler().SendRequest(new BuyItemMarketRequest(goodsData));
        };
        // The view calls this once per countdown expiry, and the request fetches the market list
        // again.
        UIScript.onAutoRrefresh = () =>
        {
            NetworkManager.GetHandler().SendRequest(new GetItemMarketRequest());
        };

        RefreshUI();

        NetworkManager.GetHandler().RegisterResponseReceiver((int)LMessageDefine.S_MSG_RESP_ITEM_MARKET_UPDATE, OnMsg_UpdateItemMarket);
        NetworkManager.GetHandler().RegisterResponseReceiver((int)LMessageDefine.S_MSG_BUY_ITEM_MARKET, OnMsg_UpdateItemMarket);
        NetworkManager.GetHandler().RegisterResponseReceiver((int)LMessageDefine.S_MSG_GET_ITEM_MARKET, OnMsg_UpdateItemMarket);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        NetworkManager.GetHandler().CancelResponseReceiver((int)LMessageDefine.S_MSG_RESP_ITEM_MARKET_UPDATE, OnMsg_UpdateItemMarket);
        NetworkManager.GetHandler().CancelResponseReceiver((int)LMessageDefine.S_MSG_BUY_ITEM_MARKET, OnMsg_UpdateItemMarket);
        NetworkManager.GetHandler().CancelResponseReceiver((int)LMessageDefine.S_MSG_GET_ITEM_MARKET, OnMsg_UpdateItemMarket);
    }

    void OnMsg_UpdateItemMarket(LResponse response)
    {
        RefreshUI();
    }

    void RefreshUI()
    {
        UIScript.Refresh(GameData.GetInstance().GetNormalShopData());
    }
}
