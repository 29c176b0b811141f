/*
 * Drives the equipment bag screen. It adds browse, sell and upgrade view components to one shared
 * bag prefab. Their callbacks either switch between those views or send sell, upgrade and wear
 * requests to the server. Server responses arrive through receivers registered in OnCreate and
 * removed in OnDestroy; each handler reopens or refreshes a view and plays a sound. An upgrade
 * saves the item and its level before the request so the response handler can tell whether the
 * level rose.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Libra.Unity;
using Libra.Unity.UI;
using Libra;

using com.tellaren.legend.net.protocol;
using com.nucleus.socketknight.net.protocol;

using FROMCLIENT = Protocol;

public class LogicEquipmentBag : LIBUnityUIObj<UIBaseBag>
{
	UIBrowseEquipment m_UIBrowseEquipment;
	UISellEquipment m_UISellEquipment;
	UIUpgradeEquipment m_UIUpgradeEquipment;

	protected UIBrowseEquipment browseEquipment
	{
		get { return m_UIBrowseEquipment; }
	}
	protected UISellEquipment sellEquipment
	{
		get { return m_UISellEquipment; }
	}
	protected UIUpgradeEquipment upgradeEquipment
	{
		get { return m_UIUpgradeEquipment; }
	}

	/// <summary>
	/// Both are set just before an upgrade request is sent and read back by OnMsg_EquipmentUpgrade;
	/// the level is saved first so the response can compare it with the refreshed level.
	/// </summary>
	EquipmentData m_LastUpgradeEquipmentData;
	int m_LastEquimentLv = 0;

	protected override void OnCreate()
	{
		base.OnCreate();
		// The prefab is set before any view component is added to UIScript's game object.
		SetPrefab("UI/Bag/UIBag");

		m_UIBrowseEquipment = UIScript.gameObject.AddComponent<UIBrowseEquipment>();
		m_UIBrowseEquipment.onTapEsc = Finish;
		m_UIBrowseEquipment.onTapSellInBulk = OpenSellUI;
		m_UIBrowseEquipment.onUpgradeEquipment = OpenUpgradeUI;
		// Collects only the characters that data.IsCanEquip accepts, opens a character picker with
		// that list, and cancels the picker once a character is chosen.
		m_UIBrowseEquipment.onWearEquipment = (EquipmentData data) =>
		{
			List<CharacterData> characterDataList = GameData.GetInstance().GetCharacterList();
			List<CharacterData> equipableCharacterList = new List<CharacterData>();

			foreach (CharacterData charData in characterDataList)
			{
				if (data.IsCanEquip(charData))
					equipableCharacterList.Add(charData);
			}

			LogicCharacterList logicList = new LogicCharacterList(equipableCharacterList);
			logicList.onSelectCharacter = (CharacterData charData) =>
			{
				// During the equipment tutorial no request is sent: the item id goes straight into
				// the character's first slot and the wear handler is called locally with null,
				// which it never reads.
				if(TutorialManagerHelper.IsTutorialRunning(TutorialType.Equipment))
				{
					charData.PCharacter.equipment1 = data.id;
					OnMsg_EquipmentWear(null);
				}
				else
				{
					CharacterData.DoWearEquipment(charData, data);
				}

				LegendRoot.GetInstance().CancelObj(logicList);
			};
			LegendRoot.GetInstance().ActiveObj(logicList);
		};
		// Closes this screen before opening the item bag, so only one bag is active.
		m_UIBrowseEquipment.onTapSwitch = () =>
		{
			Finish();
			LegendRoot.GetInstance().ActiveObj(new LogicItemBag());
		};

		m_UISellEquipment = UIScript.gameObject.AddComponent<UISellEquipment>();
		m_UISellEquipment.onTapCancel = OpenBrowseUI;
		// Only sends the request; the sell view is relaunched later by OnMsg_EquipmentSell.
		m_UISellEquipment.onSellEquipment = (List<BaseTxtItemData> datalist) =>
		{
			Debug.Log("SellEquipment " + datalist.Count);
			NetworkManager.GetHandler().SendRequest(new SellItemRequest(datalist));
		};

		m_UIUpgradeEquipment = UIScript.gameObject.AddComponent<UIUpgradeEquipment>();
		m_UIUpgradeEquipment.onTapCancel = OpenBrowseUI;
		m_UIUpgradeEquipment.onUpgradeEquipment = (EquipmentData data, List<BaseTxtItemData> materialList) => 
		{
			Debug.Log("UpgradeEquipment " + materialList.Count);
			m_LastUpgradeEquipmentData = data;
			m_LastEquimentLv = m_LastUpgradeEquipmentData.lv;
			NetworkManager.GetHandler().SendRequest(new EquipmentUpgradeRequest(data, materialList));
		};

		// Each receiver here has a matching CancelResponseReceiver in OnDestroy; adding one
		// without the other leaves a handler registered after the screen is gone.
		NetworkManager.GetHandler().RegisterResponseReceiver(RequestCode.SellItem, OnMsg_EquipmentSell);
		NetworkManager.GetHandler().RegisterResponseReceiver(RequestCode.UpgradeEquipment, OnMsg_EquipmentUpgrade);
		NetworkManager.GetHandler().RegisterResponseReceiver(RequestCode.WearEquip, OnMsg_EquipmentWear);
		NetworkManager.GetHandler().RegisterResponseReceiver(RequestCode.RaidEquipmentUpgrade, OnRaidEquipmentUpgrade);
		NetworkManager.GetHandler().RegisterResponseReceiver(RequestCode.RaidEquipmentResetValue, OnRaidEquipmentResetValue);

		// Called last, once all views and receivers exist, so an override can open a different
		// starting view.
		OnFirstOpenUI();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		NetworkManager.GetHandler().CancelResponseReceiver(RequestCode.SellItem, OnMsg_EquipmentSell);
		NetworkManager.GetHandler().CancelResponseReceiver(RequestCode.UpgradeEquipment, OnMsg_EquipmentUpgrade);
		NetworkManager.GetHandler().CancelResponseReceiver(RequestCode.WearEquip, OnMsg_EquipmentWear);
		NetworkManager.GetHandler().CancelResponseReceiver(RequestCode.RaidEquipmentUpgrade, OnRaidEquipmentUpgrade);
		NetworkManager.GetHandler().CancelResponseReceiver(RequestCode.RaidEquipmentResetValue, OnRaidEquipmentResetValue);
	}

	protected virtual void OnFirstOpenUI()
	{
		OpenBrowseUI();
	}

	protected void OpenBrowseUI()
	{
		m_UIBrowseEquipment.Launch();
	}

	protected void OpenSellUI()
	{
		m_UISellEquipment.Launch();
	}

	/// <summary>
	/// Items of type The5Equip take a separate path: below rarity rR4 they open the raid upgrade
	/// screen, otherwise only a localized confirm dialog appears; every other type opens the
	/// standard upgrade view.
	/// </summary>
	protected void OpenUpgradeUI(EquipmentData data)
	{
		if (data.itemType == ConstantItemType.The5Equip)
		{
			if (data.rare < ConstantRare.rR4)
			{
				LogicRaidEquipUpgrade logic = new LogicRaidEquipUpgrade();
				logic.pItem = data.PItem;
				logic.eData = data;
				LegendRoot.GetInstance().ActiveObj(logic);
			}
			else
			{
				LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${52}"),null,-1,string.Empty);
			}
		}
		else
		{
			m_UIUpgradeEquipment.Launch(data);
		}
	}

	/// <summary>
	/// Both raid responses only refresh the browse view; the cast result is not used.
	/// </summary>
	void OnRaidEquipmentResetValue(LResponse response)
	{
		var res = response as RaidEquipmentResetValueResponse;
		browseEquipment.Refresh();
	}

	void OnRaidEquipmentUpgrade(LResponse response)
	{
		var res = response as RaidEquipmentUpgradeResponse;
		browseEquipment.Refresh();
	}

	void OnMsg_EquipmentSell(LResponse response)
	{
		AudioManager.GetInstance().PlaySound("Audio/UISFX/ME18");
		OpenSellUI();
	}

	/// <summary>
	/// Depends on m_LastUpgradeEquipmentData having been set by the upgrade callback. Example:
	/// level 3 saved, level 4 after RefreshValue plays the success effect; still 3 plays the other
	/// sound.
	/// </summary>
	void OnMsg_EquipmentUpgrade(LResponse response)
	{
		m_LastUpgradeEquipmentData.RefreshValue();
		OpenUpgradeUI(m_LastUpgradeEquipmentData);

		if (m_LastUpgradeEquipmentData.lv > m_LastEquimentLv)
			m_UIUpgradeEquipment.PlayUpgradeSuccess();
		else
			AudioManager.GetInstance().PlaySound("Audio/UISFX/ME24");
	}

	/// <summary>
	/// Returns to the browse view after a wear, whether triggered by the server or by the tutorial
	/// path.
	/// </summary>
	void OnMsg_EquipmentWear(LResponse response)
	{
		OpenBrowseUI();

		AudioManager.GetInstance().PlaySound("Audio/UISFX/ME7");
	}
}
