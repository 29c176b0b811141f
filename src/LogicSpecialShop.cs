/*
 * Runs the special shop of IAP gift goods: a tapped item is bought through LegendRoot by its
 * iapid, and the view redraws when the gift list message arrives.
 */
using UnityEngine;
using UnityEngine.Events;
using Libra.Unity.UI;
using Libra.Unity;

public class LogicSpecialShop : LIBUnityUIObj<UISpecialShop> {

    protected override void OnCreate()
    {
        base.OnCreate();

        SetPrefab("UI/Shop/UISpecialShop");

        UIScript.onTapEsc = Finish;
        UIScript.onPurchaseGoods = (IapGoodsData goodsData) =>
        {
            Debug.Log("purchase " + goodsData.iapid);
            LegendRoot.GetInstance().DoIap(goodsData.iapid);
        };
        UIScript.Refresh();

        NetworkManager.GetHandler().RegisterResponseReceiver((int)LMessageDefine.S_MSG_GET_IAP_LISTS_SUCCESS, OnMsg_GetIapGifsInfo);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        NetworkManager.GetHandler().CancelResponseReceiver((int)LMessageDefine.S_MSG_GET_IAP_LISTS_SUCCESS, OnMsg_GetIapGifsInfo);
    }
	
    protected override void OnUpdate()
    {
        base.OnUpdate();
        CheckRefresh();
    }

    /// <summary>
    /// Public and static, so it needs no shop instance, and it also runs every frame from OnUpdate.
    /// The flag is cleared before the request is sent, so one raised flag yields exactly one
    /// GetIAPGiftsInfoRequest.
    /// </summary>
    public static void CheckRefresh()
    {
        if(GameData.GetInstance().isHasSpecialShopRefresh)
        {
            GameData.GetInstance().isHasSpecialShopRefresh = false;
            NetworkManager.GetHandler().SendRequest(new GetIAPGiftsInfoRequest());
        }
    }

    void OnMsg_GetIapGifsInfo(LResponse response)
    {
        UIScript.Refresh();
    }

}
