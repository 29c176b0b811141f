/*
 * Controls the six-man list screen. OnCreate fills GameData.SixManList either from a GET_SIX_MAN
 * server response or, during the first-battle tutorial, with one fixed local character. Both paths
 * then copy the list into sixManList and tell the UI to display it. Choosing a list entry and
 * going back are forwarded to the handler given at construction.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using Libra.Unity;
using Libra.Unity.UI;
using com.tellaren.legend.net.protocol;
using GameSharedLibrary.code;

public class UISixManListController : Libra.Unity.UI.LIBUnityUIObj<UISixManList>
{
	public interface ISixManListHandler
	{
		void OnCloseSixManList();
		void OnGotoChooseArmy( int listIndex );
	}
	

	public delegate void EscHandle();


	private ISixManListHandler mHandler = null;
	public EscHandle escHandle;
	public List<PCharacter> sixManList = new List<PCharacter>();
	
	public UISixManListController( ISixManListHandler handler )
	{
		mHandler = handler;
	}

	#region override
	protected override void OnCreate ()
	{
		base.OnCreate ();
		SetPrefab( "UI/SixMan/UISixMan", string.Empty );
		// The UI receives this controller before any data arrives, so its callbacks and
		// SetSixManData can read sixManList.
		UIScript.SetController( this );
		NetworkManager.GetHandler().RegisterResponseReceiver( RequestType.GET_SIX_MAN, OnGetSixMan );
		// On the tutorial path no request is sent, although the response receiver stays
		// registered.
		if( TutorialManagerHelper.IsTutorialRunning(TutorialType.FirstBattle) )
		{
			PCharacter character = new PCharacter();
			character.playerLv = 5;
			character.playerName = "tellaren";
			character.id = 114;
			character.characterId = 118;
			character.lv = 1;
			character.plus = 0;
			character.skill1Lv = 1;
			character.skill2Lv = 1;
			character.skill3Lv = 1;
			character.skill4Lv = 1;
			List<PCharacter> characterList = new List<PCharacter>();
			characterList.Add(character);
			GameData.GetInstance().SixManList = characterList;
			GetSixManData();
			UIScript.SetSixManData();
		}
		else
		{
			SendGetSixManRequest();			
		}		
	}
	
	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		NetworkManager.GetHandler().CancelResponseReceiver( RequestType.GET_SIX_MAN, OnGetSixMan );
	}

	protected override bool GetPop ()
	{
		return true;
	}
	#endregion

	void OnGetSixMan( LResponse response )
	{
		GetSixManResponse res = response as GetSixManResponse;
		GameData.GetInstance().SixManList = res.SixManList;
		GetSixManData();
		UIScript.SetSixManData();
		Debug.Log( "Num of six man :" + sixManList.Count );
	}

	public void GetSixManData()
	{
		// This assigns a reference, so sixManList and GameData.SixManList are the same list object
		// afterwards.
		sixManList = GameData.GetInstance().SixManList;
	}

	public void SendGetSixManRequest()
	{
		NetworkManager.GetHandler().SendRequest( new GetSixManRequest() );
	}
	
	public void GotoChooseArmy( int listIndex )
	{
		// The handler comes from the constructor; a null handler throws here and in BackToMap.
		mHandler.OnGotoChooseArmy( listIndex );
	}
	public void BackToMap()
	{
		// The handler is told first, then the optional escHandle runs only if it is set.
		mHandler.OnCloseSixManList();
		if(escHandle!=null)
			escHandle();
	}
	
}
