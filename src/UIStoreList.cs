/*
 * Builds the store list from the market manager table and sets up the shared background mask and
 * store image behind it. Start finds these two objects by name, or creates them from prefabs. It
 * then reparents them under this UI and positions them and the IAP panel for the screen's aspect
 * ratio. Finally it adds one item per market row, with time-limited store types shown only inside
 * their open window. A click or a pre-set index opens a store through onItem.
 */
using static g.txt.TXTFactory;
using Libra.Unity.UI;
using legend.battle.logic;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIStoreList : BaseUGUI
{
    public Transform itemParent;

    public GameObject templateObj;

    public OnItem onItem;

    public Button escBtn;

    public Button iapBtn;

    public GameObject bg;

    public GameObject imagePanel;

    private GameObject bgObj;
    private GameObject imageObj;

    public GameObject iapObj;

    /// <summary>
    /// Holds every market row in table order, shown or not, so the indices used by Open and
    /// SetPreOpen refer to table order.
    /// </summary>
    protected List<StoreData> storeDataList = new List<StoreData>();

    /// <summary>
    /// -1 means no store opens automatically; set it through SetPreOpen before Start runs.
    /// </summary>
    protected int preOpenId = -1;

    public delegate void OnItem(StoreData storeData);

    public UnityAction onEscBtn
    {
        set
        {
            escBtn.onClick.AddListener(value);
        }
    }

    public UnityAction onIapBtn
    {
        set
        {
            iapBtn.onClick.AddListener(value);
        }
    }

    public void MoveBigImages()
    {
        // Moves both shared objects to the scene root and hides their images; the next Start finds
        // them by name and re-enables them. Call this only after Start has assigned them.
        bgObj.transform.parent = null;
        bgObj.GetComponent<Image>().enabled = false;

        imageObj.transform.parent = null;
        imageObj.GetComponent<Image>().enabled = false;
    }


    void Start()
    {
        // Reuses an existing BG_MASK anywhere in the scene before creating a new one, so there is
        // only one mask.
        bgObj = GameObject.Find("BG_MASK");
        if (bgObj == null)
        {
            bgObj = Util3D.CreatePrefabGameObject("UI/System/BgMask",string.Empty);
        }
        bgObj.name = "BG_MASK";
        bgObj.transform.parent = bg.transform;

        bgObj.GetComponent<RectTransform>().offsetMin = Vector3.zero;
        bgObj.GetComponent<RectTransform>().offsetMax = Vector3.zero;
        bgObj.GetComponent<RectTransform>().localScale = Vector3.one;
        bgObj.transform.SetAsFirstSibling();

        imageObj = GameObject.Find("STORE_IMAGE");
        if (imageObj == null)
        {
            // When ConstantData.IS_HEXIE is set, the hexie_StoreImage prefab is used in place of
            // StoreImage.
            if (ConstantData.IS_HEXIE)
            {
                imageObj = Util3D.CreatePrefabGameObject("UI/System/hexie_StoreImage",string.Empty);
            }
            else
            {
                imageObj = Util3D.CreatePrefabGameObject("UI/System/StoreImage",string.Empty);
            }
        }
        imageObj.name = "STORE_IMAGE";
        imageObj.transform.parent = imagePanel.transform;
        imageObj.GetComponent<RectTransform>().localPosition = new Vector3(-235, 0, 0);

        int screenWidth = Screen.width;

        // Caps the width used for offsets. With integer division, 2400 becomes 2400/(1+1)=1200 and
        // 3200 becomes 3200/(2+1)=1066.
        if(Screen.width > 1500)
        {
            screenWidth = Screen.width / (Screen.width / 1500 + 1);
        }

        // Very wide screens (over 1.96:1) shift the IAP panel and the image right by 12% of the
        // capped width.
        if (Screen.width*1.0f/Screen.height > 1.96f )
        {
            iapObj.GetComponent<RectTransform>().anchoredPosition = new Vector2
                (iapObj.GetComponent<RectTransform>().anchoredPosition.x + screenWidth*0.12f, iapObj.GetComponent<RectTransform>().anchoredPosition.y);
            imageObj.GetComponent<RectTransform>().anchoredPosition = new Vector2
                (imageObj.GetComponent<RectTransform>().anchoredPosition.x + screenWidth*0.12f, imageObj.GetComponent<RectTransform>().anchoredPosition.y);      
        }

        if(Screen.width*1.0f/Screen.height < 1.61f)
        {
            iapObj.GetComponent<RectTransform>().localScale = Vector3.one * 0.8f;
            iapObj.GetComponent<RectTransform>().anchoredPosition = new Vector2
                (iapObj.GetComponent<RectTransform>().anchoredPosition.x - screenWidth * 0.05f, iapObj.GetComponent<RectTransform>().anchoredPosition.y);
        }

        // Below 1.55 both this block and the 1.61 block run, so the panel ends at scale 0.7 and is
        // shifted left by 10% in total.
        if (Screen.width * 1.0f / Screen.height < 1.55f)
        {
            iapObj.GetComponent<RectTransform>().localScale = Vector3.one * 0.7f;
            iapObj.GetComponent<RectTransform>().anchoredPosition = new Vector2
                (iapObj.GetComponent<RectTransform>().anchoredPosition.x - screenWidth * 0.05f, iapObj.GetComponent<RectTransform>().anchoredPosition.y);
        }

        imageObj.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
        imageObj.GetComponent<RectTransform>().anchorMin = new Vector2(1.0f, 0.5f);
        imageObj.GetComponent<RectTransform>().anchorMax = new Vector2(1.0f, 0.5f);
        imageObj.GetComponent<RectTransform>().localScale = Vector3.one * 1.12f;
        if (Screen.width * 1.0f / Screen.height < 1.6f)
        { 
            imageObj.GetComponent<RectTransform>().localPosition = new Vector3(-325, 0, 0);
                imageObj.GetComponent<RectTransform>().localScale = Vector3.one * 1.15f;
        }

        bgObj.GetComponent<Image>().enabled = true;
        imageObj.GetComponent<Image>().enabled = true;

        Dictionary<int, TXTmarketmanager> cardWithIdMap = legend.battle.logic.MarketManagerReader.GetInstance().GetMarketList();
        foreach (TXTmarketmanager t in cardWithIdMap.Values)
        {
            StoreData sd = new StoreData();
            sd.Init(t);
            

            if (sd.storeType == ShopData.ShopType.Event
                || sd.storeType == ShopData.ShopType.Collection 
                || sd.storeType == ShopData.ShopType.DungeonEvent
                )
            {
                DateTime curTime = TimeUtil.GetNetworkTime();
                // Event, collection and dungeon event stores appear only when network time is in
                // [openTime, closeTime). All other types always appear.
                if (curTime >= sd.openTime && curTime < sd.closeTime)
                {
                    SetItem(sd);
                }
            }
            else
            {
                SetItem(sd);
            }            
            // Added even when the item was not shown, which keeps indices aligned with the table.
            storeDataList.Add(sd);
        }

        if (preOpenId != -1 && onItem != null)
        {
            onItem(storeDataList[preOpenId]);
        }

        
    }
    public void Open(int index)
    {
        if (onItem != null)
        {
            onItem(storeDataList[index]);
        }
    }

    public void SetPreOpen(int index)
    {
        preOpenId = index;
    }

    void Update()
    {
    }

    public void SetItem(StoreData sd)
    {
        var goItem = Instantiate(templateObj);
        goItem.SetActive(true);
        goItem.transform.SetParent(itemParent);

        goItem.transform.localScale = Vector3.one;
        goItem.GetComponent<ComStoreItem>().SetData(sd);

        AddBtnDelegateEvent(goItem, OnItemEvent);
    }
    private void OnItemEvent(GameObject obj)
    {
        if (onItem != null)
        {
            // Clicks from players below the store's unlock level are ignored silently.
            if(GameData.GetInstance().playerLv < obj.GetComponent<ComStoreItem>().storeData.unlockLevel)
            {
                return;
            }
            onItem(obj.GetComponent<ComStoreItem>().storeData);
        }
    }
}
