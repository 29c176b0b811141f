/*
 * Drives the newer synthesis screen. It turns the selected equipment into PItems carrying only
 * their ids and sends them with a ForgeNewRequest. It applies the FORGE_NEW response to the
 * player's gold and items, then refreshes the target equipment view for the current quality and
 * part.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using Libra.Unity;
using Libra.Unity.UI;
using com.tellaren.legend.net.protocol;

public class LogicSmithyNew : LIBUnityUIObj<UISmithyNew>
{
	public static bool IsGotoBattleForMaterial;

	private bool afterOnCreate = true;

	#region Override
	protected override void OnCreate ()
	{
		base.OnCreate ();
		SetPrefab( "UI/Smithy/UISmithyNew", string.Empty );
		UIScript.onTapEsc = Finish;

		UIScript.SendSynthetizeRequestHandle = (( int id, List <EquipmentData> eList )=>{
			var pitemList = new List<PItem>();
			for(int i = 0;i < eList.Count; i++)
			{
				var pp = new PItem();
				// Only the id is copied, so the request identifies items without carrying their
				// other fields.
				pp.id = eList[i].PItem.id;
				pitemList.Add(pp);
			}
			NetworkManager.GetHandler().SendRequest( new ForgeNewRequest( id, pitemList )); });
	
		UIScript.Init();
		UIScript.InitMultiCharSelect();
		// Init and InitMultiCharSelect run first so that the UI is set up before synthesis tab 0
		// is selected.
		UIScript.ClickSynthetizeBtns(0);
		
		NetworkManager.GetHandler().RegisterResponseReceiver( RequestType.FORGE_NEW, OnMsg_Forge );
	}
	
	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		NetworkManager.GetHandler().CancelResponseReceiver( RequestType.FORGE_NEW, OnMsg_Forge );
		
	}

	#endregion
	
	private void OnMsg_Forge( LResponse lResponse )
	{
		// The cast with as assumes every FORGE_NEW reply is a ForgeNewResponse.
		var response = lResponse as ForgeNewResponse;
		GameData.GetInstance().Player.goldCoin = response.player.goldCoin;
		for (int i = 0;i < response.player.items.Count; i++)
		{
			// A count of zero means the item was consumed. The local entry is found by id through
			// GetItemData and removed.
			if (response.player.items[i].num == 0){
				GameData.GetInstance().Player.items.Remove(GameData.GetInstance().GetItemData(response.player.items[i].id).PItem);
			}
			else{
				GameData.GetInstance().Player.items.Add(response.player.items[i]);
				var list = new List<IconView>();
				list.Add(LegendItemIcon.Create(BaseTxtItemData.Create( response.player.items[i]), false));
				// One confirm dialog opens for each added item, each showing that single item's
				// icon.
				LegendRoot.GetInstance().PopConfirmIconDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_51}"), LocalizationManager.GetInstance().GetString("${LOC_TRIALROAD_10}"), list , null , null , string.Empty, 18);
			}
		}
	 	UIScript.ShowTargetEquipment(UIScript.currentQualityIndex, UIScript.currentPartIndex);
	}
}
