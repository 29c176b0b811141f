/*
 * Drives the item bag screen on the same bag prefab as the equipment bag, with a browse view and a
 * sell view. Using an item sends a use request with a second argument of 0; selling sends the
 * chosen list. Responses come through receivers registered in OnCreate and cancelled in OnDestroy,
 * which also destroys the handler started for the gift dialog. Switch replaces this screen with
 * the equipment bag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Libra;
using Libra.Unity;
using Libra.Unity.UI;

using com.tellaren.legend.net.protocol;
using com.nucleus.socketknight.net.protocol;

using protocol_data;
using FROMCLIENT = Protocol;

public class LogicItemBag : LIBUnityUIObj<UIBaseBag>
{
	UIBrowseItem m_UIBrowseItem;
	UISellItem m_UISellItem;
	/// <summary>
	/// Started in OnCreate, destroyed in OnDestroy, and passed to the gift dialog.
	/// </summary>
	LegendIconDialogView.NewCharacterGetHandler m_GetHandler;

	protected override void OnCreate()
	{
		base.OnCreate();
		SetPrefab("UI/Bag/UIBag");

		m_UIBrowseItem = UIScript.gameObject.AddComponent<UIBrowseItem>();
		m_UIBrowseItem.onTapEsc = Finish;
		m_UIBrowseItem.onTapSellInBulk = OpenSellUI;
		m_UIBrowseItem.onUseItem = (NormalItemData itemData) =>
		{
			NetworkManager.GetHandler().SendRequest(new UseItemRequest(itemData, 0));
		};
		m_UIBrowseItem.onTapSwitch = () =>
		{
			Finish();
			LegendRoot.GetInstance().ActiveObj(new LogicEquipmentBag());
		};

		m_UISellItem = UIScript.gameObject.AddComponent<UISellItem>();
		m_UISellItem.onTapCancel = OpenBrowseUI;
		m_UISellItem.onSellItem = SellItem;

		m_GetHandler = new LegendIconDialogView.NewCharacterGetHandler();
		m_GetHandler.Start();

		NetworkManager.GetHandler().RegisterResponseReceiver(RequestCode.SellItem, OnMsg_ItemSell);
		NetworkManager.GetHandler().RegisterResponseReceiver(RequestCode.UseItem, OnMsg_UseItem);
		OpenBrowseUI();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		NetworkManager.GetHandler().CancelResponseReceiver(RequestCode.SellItem, OnMsg_ItemSell);
		NetworkManager.GetHandler().CancelResponseReceiver(RequestCode.UseItem, OnMsg_UseItem);
		m_GetHandler.Destroy();
	}

	void SellItem(List<BaseTxtItemData> datalist)
	{
		Debug.Log("SellItem " + datalist.Count);
		NetworkManager.GetHandler().SendRequest(new SellItemRequest(datalist));
	}

	void OpenBrowseUI()
	{
		m_UIBrowseItem.Launch();
	}

	void OpenSellUI()
	{
		m_UISellItem.Launch();
	}

	void OnMsg_ItemSell(LResponse response)
	{
		AudioManager.GetInstance().PlaySound("Audio/UISFX/ME18");
		OpenSellUI();
	}

	/// <summary>
	/// The browse view is refreshed first; the gift dialog opens only when Gifts is non-null and
	/// yields at least one item or character, so an empty gift shows nothing.
	/// </summary>
	void OnMsg_UseItem(LResponse response)
	{
		UseItemResponse res = response as UseItemResponse;

		m_UIBrowseItem.Refresh();

		if (res.Gifts != null)
		{
			GiftData gd = new GiftData(res.Gifts);
			if (gd.itemDataList.Count != 0 || gd.charDataList.Count != 0)
			{
				LegendRoot.GetInstance().PopConfirmIconDialog(LocalizationManager.GetInstance().GetString("${UI_EQU_36}"),
					LocalizationManager.GetInstance().GetString("${UI_EQU_35}"),
					gd.BuildDataIconList(),
					m_GetHandler);
			}
		}
	}
}
