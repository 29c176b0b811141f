/*
 * Controls the smithy screen. OnCreate loads its prefab and connects the UI's exit, forge and
 * search-material callbacks. Forging is simulated locally during the blacksmith tutorial and sent
 * as a ForgeRequest otherwise. Either path ends in OnMsg_Forge, which plays the forge animation
 * and rebuilds the UI. It then opens LogicSmithyFinish for the newest equipment id. The static
 * IsGotoBattleForMaterial flag decides whether the next creation restores the saved UI state.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using Libra.Unity;
using Libra.Unity.UI;
using server.proto;
using System;

public class LogicSmithy : LIBUnityUIObj<UISmithy> {

	public static bool IsGotoBattleForMaterial;
	
	/// <summary>
	/// This flag skips the rebuild on the first focus after creation, because OnCreate has already
	/// built the UI.
	/// </summary>
	private bool afterOnCreate = true;
	
	#region Override
	protected override void OnCreate ()
	{
		base.OnCreate ();
		SetPrefab( "UI/Smithy/UISmithy", string.Empty );

		// setup UISmithy
		var uiSmithy = UIScript;
		uiSmithy.onTapEsc = delegate{
			IsGotoBattleForMaterial = false;
			LegendRoot.GetInstance().GotoCity();
		};
		uiSmithy.onForgeItem = delegate( BaseTxtItemData data, List<EquipmentData> materialList ) {
			// The state is saved before leaving so that BuildByState can restore it after the
			// forge animation or on return.
			this.UIScript.SaveUIState();
			if (TutorialManagerHelper.IsTutorialRunning(TutorialType.Blacksmith))
			{
				//remove raw material
				EquipmentData tutorialData = (EquipmentData)data;
				if (tutorialData.makeUpData.material1 != null) {
					GameData.GetInstance().ReduceNormalItemCount(tutorialData.makeUpData.material1, tutorialData.makeUpData.material1Need);
				}
				if (tutorialData.makeUpData.material2 != null) {
					GameData.GetInstance().ReduceNormalItemCount(tutorialData.makeUpData.material2, tutorialData.makeUpData.material2Need);
				}
				if (tutorialData.makeUpData.material3 != null) {
					GameData.GetInstance().ReduceNormalItemCount(tutorialData.makeUpData.material3, tutorialData.makeUpData.material3Need);
				}
				if (tutorialData.makeUpData.material4 != null) {
					GameData.GetInstance().ReduceNormalItemCount(tutorialData.makeUpData.material4, tutorialData.makeUpData.material4Need);
				}
				//add item data
				PItem pit = new PItem();
				pit.itemId = TutorialManagerHelper.SmithyLoot;
				pit.lv = 1;
				// The fixed id is pushed onto NewEquipmentIdList, which OnMsg_Forge reads as its
				// last entry to find the forged item.
				pit.id = 999999999;
				pit.num = 1;
				GameData.GetInstance().Player.items.Add(pit);

				//prepare for display in smith finish
				GameData.GetInstance().NewEquipmentIdList.Add(pit.id);
				// OnMsg_Forge never reads its response, so passing null drives the same finish
				// flow as a server reply.
				this.OnMsg_Forge(null);
			}
			else{
				// Only the first selected material is sent, or null when the list is empty.
				NetworkManager.GetHandler().SendRequest( new ForgeRequest( data, materialList.Count <= 0 ? null : materialList[0] ) );
			}

		};
		uiSmithy.onSearchMaterial = delegate( BaseTxtItemData data ) {
			this.UIScript.SaveUIState();
			LegendRoot.GetInstance().ActiveObj( new LogicSearchMaterial( data ) );
		};
		
		if( IsGotoBattleForMaterial ) {
			uiSmithy.BuildByState();
		} else {
			uiSmithy.Build( false );
		}
		
		// Set after building so that leaving by any route other than escape, such as searching
		// materials, restores this state next time.
		IsGotoBattleForMaterial = true;
		
		// This registration is paired with the cancel in OnDestroy.
		NetworkManager.GetHandler().RegisterResponseReceiver( RequestType.FORGE, OnMsg_Forge );
	}
	
	protected override void OnGetFocus ()
	{
		base.OnGetFocus ();
		if( !afterOnCreate )
		{
			UIScript.BuildByState();
		}
		afterOnCreate = false;
	}
	
	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		NetworkManager.GetHandler().CancelResponseReceiver( RequestType.FORGE, OnMsg_Forge );
		
		if( IsGotoBattleForMaterial ) {
			UIScript.SaveUIState();
		}
	}
	#endregion
	
	private void OnMsg_Forge( LResponse response )
	{
		UIScript.PlayForge( delegate {
			UIScript.BuildByState();
			
			var newId = GameData.GetInstance().NewEquipmentIdList;
			// The last entry is the most recently added new equipment id.
			int newEquipId = newId[ newId.Count - 1 ];
			var logicSF = new LogicSmithyFinish( ( EquipmentData )GameData.GetInstance().GetItemData( newEquipId ) );
			// When the finish popup closes, the smithy UI resumes from its forge-animation state.
			logicSF.onObjDestroy = delegate {
				UIScript.ResumeFromPlayForge();
			};
			LegendRoot.GetInstance().ActiveObj( logicSF );
		} );
	}
}
