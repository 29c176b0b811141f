/*
 * Runs the boss shop screen. Init fills the material layout with item icons and the equipment
 * layout with goods, registers this object as the update handler of both layouts and builds them;
 * UpdateIconView then decorates each icon, and Refresh flushes both layouts. Tapping a goods icon
 * opens a confirmation dialog, and confirming passes the goods' PackageID to onPurchaseGoods.
 */
using legend;
using System;
using System.Collections.Generic;
using Libra;
using Libra.Unity.Helper;
using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIFiendShop : BaseUGUI, ComIconLayoutGroup.IUpdateHandler
{
    [SerializeField]
    private Button escBtn;
    [SerializeField]
    private ComIconLayoutGroup m_ItemLayout;
    [SerializeField]
    private ComIconLayoutGroup m_EquipLayout;

    public delegate void PurchaseGoods(int id);
    /// <summary>
    /// Both callbacks start as empty lambdas, so invoking them before a caller assigns one does
    /// nothing; assigning replaces the callback.
    /// </summary>
    public PurchaseGoods onPurchaseGoods = (id) => { };
    public UnityAction onEsc = () => { };

    void Awake() 
    {
        var singleSelect = ComSelect.Build<ComSingleSelectOnlyTap>(gameObject, true);
        singleSelect.onSelect = (IconView iconView) =>
        {
            var goodsData = ((FiendShopGoodsData)iconView.obj);
            LegendRoot.GetInstance().PopQueryDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_8}"), new Action<Libra.AlertDialog, byte, int>((alertDialog, whichButton, dialogId) =>
            {
                // Only button 1 buys; every button closes the dialog.
                if (whichButton == 1)
                {
                    onPurchaseGoods(goodsData.PackageID);
                }

                alertDialog.Cancel();
            }), -1, string.Empty, string.Empty);
        };
        // Only the equipment layout gets the select handler, so tapping material icons opens no
        // purchase dialog.
        m_EquipLayout.SetSelectHandler(singleSelect);
       
        escBtn.onClick.AddListener(()=> 
        {
            onEsc();
        });
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void UpdateIconView(Dictionary<IconView, ComIcon> dic)
    {
        foreach (KeyValuePair<IconView, ComIcon> entry in dic)
        {
            object obj = entry.Key.obj;
            ComIcon icon = entry.Value;
            if (obj is BaseTxtItemData)
            {
                var temp = (BaseTxtItemData)obj;
                // Material icons get the player's owned count of that template and the item name
                // as sub-views.
                icon.AddSubView("Num", new LegendSubNumIcon(GameData.GetInstance().GetItemTotalByTemplateId(temp.itemid), "FFFFFFFF"));
                icon.AddSubView("Name", new LegendSubNameIcon(temp.name));

            }
            if (obj is FiendShopGoodsData)
            {
                (icon as ComFiendShopGoods).Refresh((FiendShopGoodsData)obj);
            }
        }
    }
    public void Init()
    {
        m_ItemLayout.SetIconData(LegendItemIcon.Create(GameData.GetInstance().GetFiendShopMaterialList(), false));
        m_EquipLayout.SetIconData(LegendFiendGoodsIcon.CreateViewList(GameData.GetInstance().GetFiendShopGoodsList()));
        m_ItemLayout.SetUpdateHandler(this);
        m_ItemLayout.Build(true, false);
        m_EquipLayout.SetUpdateHandler(this);
        m_EquipLayout.Build(true, false);
    }

    public void Refresh()
    {
        m_ItemLayout.Flush();
        m_EquipLayout.Flush();
    }
}
