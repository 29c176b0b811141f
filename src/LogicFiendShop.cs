/*
 * Fiend shop screen. A purchase sends a market request with the goods id. Each market response
 * replaces the player data and refreshes the shop UI. The response handler lives from OnCreate to
 * OnDestroy.
 */
using Libra.Unity;
using Libra.Unity.UI;
using legend.tool;
using UnityEngine;

public class LogicFiendShop : LIBUnityUIObj<UIFiendShop>
{
    public LogicFiendShop()
    {

    }

    protected override void OnCreate()
    {
        base.OnCreate();
        SetPrefab("UI/Fiend/UIFiendShop", string.Empty);

        UIScript.onEsc = OnEsc;
        UIScript.onPurchaseGoods = onPurchaseGoods;
        UIScript.Init();

        // Registered after UIScript.Init, so any purchase comes after the shop is initialised.
        NetworkManager.GetHandler().RegisterResponseReceiver(ProtocolID.FiendMarketResponse, OnUpdateFunction);

    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        NetworkManager.GetHandler().CancelResponseReceiver(ProtocolID.FiendMarketResponse, OnUpdateFunction);
    }

    private void onPurchaseGoods(int id)
    {
        NetworkManager.GetHandler().SendRequest(new FiendMarketRequest(id)); 
    }

    private void OnEsc()
    {
        Finish();
    }

    private void OnUpdateFunction(LResponse response)
    {
        FiendMarketResponse resp = response as FiendMarketResponse;
        // The UI refresh follows the player replacement so it draws from the updated data.
        GameData.GetInstance().PlayerReplace2(resp.Player);
        UIScript.Refresh();
    }
}
