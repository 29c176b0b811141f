/*
 * Item translate screen. The view's translateEvent sends an ItemTranslateRequest built from its
 * two integers. The reply on response 1147 replaces player data in GameData and reloads the view
 * from the same PItem. The receiver lives from OnCreate until OnDestroy.
 */
using UnityEngine;
using legend;
using Libra.Unity;
using Libra.Unity.UI;

using com.tellaren.legend.net.protocol;

public class LogicItemTranslate : LIBUnityUIObj<UIItemTranslate>
{
    PItem itemData;
    public LogicItemTranslate(PItem pItem)
    {
        itemData = pItem;
    }
    protected override void OnCreate()
    {
        base.OnCreate();

        SetPrefab("UI/Character/UIItemTranslate");

        NetworkManager.GetHandler().RegisterResponseReceiver(1147, OnMsg_ItemTranslate);
        UIScript.onEscBtn = Finish;
        UIScript.translateEvent = delegate (int a, int b)
        {
            NetworkManager.GetHandler().SendRequest(new legend.net.protocol.logic.request.ItemTranslateRequest(a, b));
        };
        UIScript.SetData(itemData);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        NetworkManager.GetHandler().CancelResponseReceiver(1147, OnMsg_ItemTranslate);
    }

    void OnMsg_ItemTranslate(LResponse lResponse)
    {
        legend.net.protocol.logic.response.ItemTranslateResponse response = lResponse as legend.net.protocol.logic.response.ItemTranslateResponse;
        GameData.GetInstance().PlayerReplace2(response.player);
        // The view reloads from the PItem given at construction, after the player data has been
        // replaced.
        UIScript.SetData(itemData);
    }
}
