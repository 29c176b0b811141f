/*
 * Lists the purchasable IAP goods, which are the IAP table rows that are not gift packs (type
 * other than 5). Start sends the IAP refresh request and waits for the response. It then builds
 * one item per row, wrapping each row in IapGoodsData together with the player's charge event
 * info. A click forwards the goods to onItem unless they are sold out.
 */
using static g.txt.TXTFactory;
using Libra.Unity;
using Libra.Unity.UI;
using legend.battle.logic;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIIAPList : BaseUGUI
{
    public Transform itemParent;

    public GameObject templateObj;
   
	public OnItem onItem;

    public Button escBtn;

    /// <summary>
    /// Set by RefreshIAPCommandResponse; Start waits on it before it reads the table.
    /// </summary>
    protected bool initIAPInfo;    

    public delegate void OnItem(IapGoodsData iapGoodsData);

    public UnityAction onEscBtn
    {
        set
        {
            escBtn.onClick.AddListener(value);
        }
    }

    void RefreshIAPCommandResponse(LResponse response)
    {
        var resp = response as RefreshIAPCommandResponse;
        initIAPInfo = true;
    }

    IEnumerator Start()
    {
        var request = new RefreshIAPCommandRequest();
        NetworkManager.GetHandler().SendRequest(request);
        NetworkManager.GetHandler().RegisterResponseReceiver(1140,
            RefreshIAPCommandResponse);

        // Waits frame by frame; no items are built until the 1140 response has arrived.
        while (!initIAPInfo)
        {
            yield return 0;
        }

        Dictionary<int, TXTiap>.ValueCollection.Enumerator tiapWithIdMap = legend.battle.logic.IapReader.GetInstance().GetEnumerator();        
        while (tiapWithIdMap.MoveNext())
        {
            TXTiap txtIap = tiapWithIdMap.Current;

            if(txtIap.type!=5)
            {
                IapGoodsData goodsData = new IapGoodsData(txtIap, GameData.GetInstance().Player.chargeEventInfo);
                SetItem(goodsData);
            }
           
        }
    }

    void Update()
    {
    }

    public void SetItem(IapGoodsData iapGoodsData)
    {
        var goItem = Instantiate(templateObj);
        goItem.SetActive(true);
        goItem.transform.SetParent(itemParent);

        goItem.transform.localScale = Vector3.one;
        goItem.GetComponent<ComIAPItem>().SetData(iapGoodsData);

        AddBtnDelegateEvent(goItem, OnItemEvent);
        
    }
    private void OnItemEvent(GameObject obj)
    {
        // Clicks are ignored until a handler is assigned.
        if (onItem != null)
        {
            IapGoodsData iapGoodsData = obj.GetComponent<ComIAPItem>().iapGoodsData;
            // Moon card expiry is refreshed just before the sold-out check, so that check uses the
            // current state.
            iapGoodsData.UpdateMoonCardExpired();

            if (iapGoodsData.soldout)
            {
                // A sold-out item shows a confirm dialog and is not passed to onItem.
                LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_SHOP_22}"));

            }
            else
            {
                onItem(iapGoodsData);
            }
           
           
        }
    }
  
}
