/*
 * Drives the in-app purchase shop screen: it loads the UIIap prefab, wires the view's escape and
 * purchase callbacks, and opens the view on the purchase type given to the constructor. A tapped
 * item is routed by its purchase type, either to a store purchase through LegendRoot or to a
 * server request. Seven server messages all lead to the same parameterless view refresh, so the
 * screen redraws after purchases, exchanges and player updates. Every receiver registered in
 * OnCreate is cancelled with the same handler in OnDestroy.
 */
using UnityEngine;
using Libra.Unity.UI;
using UnityEngine.Events;
using Libra.Unity;

public class LogicIapShop : LIBUnityUIObj<UIIap>
{
    /// <summary>
    /// Purchase type the view opens on; it is read only once, in the first Refresh during OnCreate.
    /// </summary>
    private IapGoodsData.PurchaseType m_StartIapType;

    public LogicIapShop(IapGoodsData.PurchaseType iapType)
    {
        m_StartIapType = iapType;
    }

    protected override void OnCreate()
    {
        base.OnCreate();

        SetPrefab("UI/Shop/UIIap");

        UIScript.onTapEsc = Finish;
        // IAP goods go to the platform store by their iapid, Gold goods are exchanged on the
        // server by their id, and Function goods pick a request by their supply type.
        UIScript.onPurchaseGoods = (IapGoodsData goodsData) =>
        {
            switch(goodsData.purchaseType)
            {
                case IapGoodsData.PurchaseType.IAP:

                Debug.Log("purchase " + goodsData.iapid);
                LegendRoot.GetInstance().DoIap(goodsData.iapid);
                break;

                case IapGoodsData.PurchaseType.Gold:
                {
                    NetworkManager.GetHandler().SendRequest(new GoldExchangeRequest(goodsData.id));
                }
                break;

                case IapGoodsData.PurchaseType.Function:
                {
                    switch(goodsData.supplyType)
                    {
                        case IapGoodsData.SupplyType.Ap:
                        {
                            NetworkManager.GetHandler().SendRequest(new BuyEnergyRequest());
                        }
                        break;

                        case IapGoodsData.SupplyType.Character:
                        {
                            // Both grid requests are sent with a constant argument of 1 on every
                            // tap.
                            NetworkManager.GetHandler().SendRequest(new BuyCharacterGridRequest(1));
                        }
                        break;

                        case IapGoodsData.SupplyType.Item:
                        {
                            NetworkManager.GetHandler().SendRequest(new BuyItemGridRequest(1));
                        }
                        break;

                        case IapGoodsData.SupplyType.Arena:
                        {
                            NetworkManager.GetHandler().SendRequest(new BuyArenaBattleTimesRequest());
                        }
                        break;

                        case IapGoodsData.SupplyType.Infinity:
                        break;
                    }
                }
                break;
            }
        };
        // Only this first refresh takes the start type; later refreshes from OnUpdateFunction pass
        // none.
        UIScript.Refresh(m_StartIapType);

        // All seven ids share OnUpdateFunction, and each one must be cancelled in OnDestroy with
        // the same id and handler.
        NetworkManager.GetHandler().RegisterResponseReceiver((int)LMessageDefine.S_MSG_GET_VIP_GIFT_SUCCESS, OnUpdateFunction);
        NetworkManager.GetHandler().RegisterResponseReceiver((int)LMessageDefine.S_MSG_SUPPLY_ENERGY, OnUpdateFunction);
        NetworkManager.GetHandler().RegisterResponseReceiver((int)LMessageDefine.S_MSG_BUY_IAP_SUCCESS_NEW, OnUpdateFunction);
        NetworkManager.GetHandler().RegisterResponseReceiver((int)LMessageDefine.S_MSG_UPDATE_PLAYER_INFO, OnUpdateFunction);
        NetworkManager.GetHandler().RegisterResponseReceiver((int)LMessageDefine.S_MSG_RESP_CHALLENGE_LIST, OnUpdateFunction);
        NetworkManager.GetHandler().RegisterResponseReceiver((int)LMessageDefine.S_MSG_GOLD_EXCHANGE, OnUpdateFunction);
        NetworkManager.GetHandler().RegisterResponseReceiver((int)LMessageDefine.S_MSG_GET_IAP_GIFT_SUCCESSS, OnUpdateFunction);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        NetworkManager.GetHandler().CancelResponseReceiver((int)LMessageDefine.S_MSG_GET_VIP_GIFT_SUCCESS, OnUpdateFunction);
        NetworkManager.GetHandler().CancelResponseReceiver((int)LMessageDefine.S_MSG_SUPPLY_ENERGY, OnUpdateFunction);
        NetworkManager.GetHandler().CancelResponseReceiver((int)LMessageDefine.S_MSG_BUY_IAP_SUCCESS_NEW, OnUpdateFunction);
        NetworkManager.GetHandler().CancelResponseReceiver((int)LMessageDefine.S_MSG_UPDATE_PLAYER_INFO, OnUpdateFunction);
        NetworkManager.GetHandler().CancelResponseReceiver((int)LMessageDefine.S_MSG_RESP_CHALLENGE_LIST, OnUpdateFunction);
        NetworkManager.GetHandler().CancelResponseReceiver((int)LMessageDefine.S_MSG_GOLD_EXCHANGE, OnUpdateFunction);
        NetworkManager.GetHandler().CancelResponseReceiver((int)LMessageDefine.S_MSG_GET_IAP_GIFT_SUCCESSS, OnUpdateFunction);

        UIScript.PlayClose();
    }

    /// <summary>
    /// The response content is ignored; any registered message just redraws the view.
    /// </summary>
    void OnUpdateFunction(LResponse response)
    {
        UIScript.Refresh();
    }
}
