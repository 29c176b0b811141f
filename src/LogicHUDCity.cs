/*
 * Builds and controls the city screen. OnCreate loads the state bar prefab, adds the function bar
 * under its contentRoot, and wires each tap to a handler that goes through LegendRoot. It also
 * links the bar's camera arrows to the scene's MouseCameraScript and reopens the panel that
 * matches the battle just left. It then checks for a battle to reconnect and may run a chain of
 * login popups, where each panel's close starts the next. Focus changes switch touch, camera and
 * name labels together.
 */
using UnityEngine;
using UnityEngine.UI;
using Libra;
using Libra.Unity;
using Libra.Unity.UI;
using Libra.Unity.Timer;
using System.Collections.Generic;

public class LogicHUDCity : LIBUnityUIObj<HUDCityStateBar> 
{
	private MouseCameraScript m_MouseCameraScript;
	protected override void OnCreate()
	{
		base.OnCreate();

		SetPrefab( "UI/HUDCity/HUDCityStateBar", string.Empty );
		LabelParent = GameObject.Find( "NameLabelParent" );
		// create city function bar object
		m_HUDCityFunction = UIRootScript.AddPrefabComponentTo("UI/HUDCity/HUDCityFunction",
			UIScript.contentRoot).GetComponent<HUDCityFunction>();
		// The quest and challenge arena taps pass forceOpen as true, so those panels open even
		// when the daily checks in ShowQuest and ShowChallengeArena would skip them.
		m_HUDCityFunction.onTapItem = ShowItem;
		m_HUDCityFunction.onTapEquipment = ShowEquipment;
		m_HUDCityFunction.onTapCharacter = ShowCharacter;
		m_HUDCityFunction.onTapRaidBoss = delegate { LegendRoot.GetInstance().ActiveObj( new LogicFiendList() ); };
		m_HUDCityFunction.onTapQuest = delegate { ShowQuest(null, true); };
		m_HUDCityFunction.onTapCollection = delegate { LegendRoot.GetInstance().ActiveObj( new LogicCollectionActivity() ); };
		m_HUDCityFunction.onTapFriend = ShowFriend;
		m_HUDCityFunction.onTapMap = ShowMap;
		m_HUDCityFunction.onTapArena = ShowArena;
		m_HUDCityFunction.onTapDrawCard = ShowDrawCard;
		m_HUDCityFunction.onTapDungeon = ShowDungeon;
		m_HUDCityFunction.onTapInfinity = ShowInfinity;
		m_HUDCityFunction.onTapFormation = ShowFormation;
		m_HUDCityFunction.onTapSmithy = ShowSmithy;
		m_HUDCityFunction.onTapActivity = ShowActivity;
		m_HUDCityFunction.onTapMailBox = ShowMailBox;
		m_HUDCityFunction.onTapShop = ShowShop;
		m_HUDCityFunction.onTapFiend = delegate {ShowFiend();};
        m_HUDCityFunction.onTapChallengeArena = delegate { ShowChallengeArena( null, true); };

		
		UIScript.onTapSystem = ShowSystem;
        UIScript.onTapSpecialShop = delegate { LegendRoot.GetInstance().ActiveObj(new LogicSpecialShop()); };
		// The banner's param is cast to string before it is passed to HyperLinkProcessor, so
		// banner data must carry a string here.
		UIScript.onTapBanner = delegate(BannerData bannerData) {
			HyperLinkProcessor.Process( (string)bannerData.param );
        };
		m_HUDCityFunction.onTapStartTask = delegate { LegendRoot.GetInstance().ActiveObj(new LogicStartTask()); };
		m_HUDCityFunction.onTapGift = ShowMailBox;

		m_HUDCityFunction.onDungeonActivity = delegate()
		{
			LegendRoot.GetInstance().GotoDungeonActivity();
		};

		m_HUDCityFunction.onActivityLevelBtn = delegate() {
			LegendRoot.GetInstance().ActiveObj(new LogicLevelReward
				());
		};
		// Without promotion data the level-reward button is given false; otherwise it follows
		// buyGrowth.
		if (GameData.GetInstance ().Player.PPromotion != null) {
			m_HUDCityFunction.ShowLevelRewardBtn (GameData.GetInstance ().Player.PPromotion.buyGrowth);
		} else
		{
			m_HUDCityFunction.ShowLevelRewardBtn (false);
		}
		m_HUDCityFunction.onCostAndPurchargeReward = delegate()
		{
			LegendRoot.GetInstance().ActiveObj(new LogicRechargeReward());
		};
		m_HUDCityFunction.onIAPGiftPackBtn = delegate()
		{
			LegendRoot.GetInstance().ActiveObj(new LogicUIIapGiftPack());
		};
		// The arrow images follow camera movement: a move start greys the left arrow, a move end
		// greys the right one, and any move restores both. Holding an arrow calls MoveByForce with
		// -1 for right or 1 for left.
		m_MouseCameraScript = UnityEngine.Object.FindObjectOfType<MouseCameraScript>();
		m_MouseCameraScript.MoveEndEvent = UIScript.RightCameraImgDisabale;
		m_MouseCameraScript.MoveStartEvent = UIScript.LeftCameraImgDisabale;
		m_MouseCameraScript.MoveEvent = UIScript.LeftAndRightCameraImgEnable;
		UIScript.CameraMove = m_MouseCameraScript.MoveByForce;

		// Decides what to reopen after returning from a battle. A non-zero
		// equipmentAndCharacterAblityUp wins over the battle type: 1 opens the equipment bag and 2
		// the character list, and the value is then reset to 0 so it acts only once. Otherwise
		// BattleType picks the panel, and BT_NoBattle or an unlisted type opens nothing.
		// BattleType is read here before it is reset to BT_NoBattle further down.
		if ( BattleOriginalInfo.GetInstance().equipmentAndCharacterAblityUp == 0 )
		{
            int battleType = BattleOriginalInfo.GetInstance().BattleType;
            switch (battleType)
            {
                case ConstantData.BT_NoBattle:
                    break;
                case ConstantData.BT_DailyBattle:
                    ShowDailyLevel();
                    break;
                case ConstantData.BT_TournamentNpcBattle:
                case ConstantData.BT_TournamentPlayerBattle:
                case ConstantData.BT_ArenaNPCBattle:
                case ConstantData.BT_ArenaPlayerBattle:
                    ShowArena();
                    break;
                case ConstantData.BT_MainCharacterBattle:
                    LegendRoot.GetInstance ().ActiveObj(new LogicMainCharacterLevel( BattleOriginalInfo.GetInstance().MainCharacterLevelGroupId, true ));
                    break;
                case ConstantData.BT_DungeonActivityBattle:
                    LegendRoot.GetInstance().ActiveObj(new LogicDungeonActivityMainPanel());
                    break;
                case ConstantData.BT_ActivityBattle:
                    LegendRoot.GetInstance().ActiveObj(new LogicActivityLevel());
                    break;
                case ConstantData.BT_RaidBossBattle:
                    LegendRoot.GetInstance().ActiveObj(new LogicFiendList());
                    break;
            }
        }
		else 
		{
			switch (BattleOriginalInfo.GetInstance ().equipmentAndCharacterAblityUp) 
			{
				case 1:
					ShowEquipment();
					break;
				case 2:
					ShowCharacter();
					break;
			}
			BattleOriginalInfo.GetInstance().equipmentAndCharacterAblityUp = 0;
		}

        mainCamera = Camera.main;
		m_EffectNewMail = GameObject.FindGameObjectWithTag( "Effect_MailBox" );

		// 每次进入HUDCity的地方自动将场景类型设置为city
		BattleOriginalInfo.GetInstance().BattleType = ConstantData.BT_NoBattle;

		// A validity check is sent only when BattleReconnecter reports a started battle with a
		// non-empty id, and the answer arrives at OnCheckBattleValid.
		CheckNeedReconnectBattle();

		// Each popup runs the next one when it closes, or at once when it is skipped: 7-day
		// reward, quest, announcement, banner, challenge arena, then smithy if
		// LogicSmithy.IsGotoBattleForMaterial is set. ShowBanner continues only when a LogicBanner
		// is shown and closed, and ShowChallengeArena calls its callback only if it opened; in
		// those cases the later steps do not run.
		if (TutorialManagerHelper.IsCanPopSignIn())
		{
			Show7Days(()=> 
				{
					ShowQuest(()=>
						{
							ShowAnnouncement(()=>
								{			
									ShowBanner(()=>
										{
											ShowChallengeArena(
												()=> 
												{
													if( LogicSmithy.IsGotoBattleForMaterial )
													{
														ShowSmithy();
													}
											}, false );
										});
								});
						}, false);
				});
		}

		GameData.GetInstance ().SetDataToTempInFormationChars ();
        // The receivers registered here are cancelled in OnDestroy, and so is 1109, which
        // ShowBanner registers.
        NetworkManager.GetHandler().RegisterResponseReceiver(1084, OnCheckBattleValid);
		NetworkManager.GetHandler ().RegisterResponseReceiver ((int)LMessageDefine.S_MSG_GET_IAP_LISTS_SUCCESS, this.OnMsg_GetIapGifsInfo);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		NetworkManager.GetHandler().CancelResponseReceiver(1084, OnCheckBattleValid);
		NetworkManager.GetHandler ().CancelResponseReceiver ((int)LMessageDefine.S_MSG_GET_IAP_LISTS_SUCCESS, this.OnMsg_GetIapGifsInfo);
		NetworkManager.GetHandler().CancelResponseReceiver(1109, OnGetBannerMsgResponse);
	}

	private void OnGetBannerMsgResponse(LResponse response)
	{
		BannerResponse bannerResponse = response as BannerResponse;
		Debug.Log("banner refreshTime " + bannerResponse.refreshTime);
		// When refreshTime differs from the saved value, the new value is stored and every banner
		// image path listed by UserData is deleted from persistent storage.
		if (bannerResponse.refreshTime != UserData.GetInstance().lastRefreshBannerTime)
		{
			Debug.Log("get new banner");
			UserData.GetInstance().lastRefreshBannerTime = bannerResponse.refreshTime;
			List<string> bannerImgList = UserData.GetInstance().GetBannerImgList();
			foreach (string imgPath in bannerImgList)
			{
				LIBFile.DeletePersistentFile(imgPath);
			}
		}


		// The login flag is switched on when it is off and UserData reports a new day since it was
		// last set; it is never turned off here.
		if (!UserData.GetInstance().showBannerWhenLogin && UserData.GetInstance().isAnotherDayAfterLastTimeToSetBanner)
		{
			UserData.GetInstance().showBannerWhenLogin = true;
		}
		// Closing this LogicBanner runs whatever callback ShowBanner stored, which continues the
		// login chain. The top ComBanner and the profile save below happen whether or not the
		// banner opens.
		if (!LogicBanner.IsDisplayed && UserData.GetInstance().showBannerWhenLogin)
		{
			LogicBanner logicBanner = new LogicBanner();
			logicBanner.onObjDestroy = delegate()
			{
				if (bannerFinishAction != null)
				{
					bannerFinishAction();
				}
			};
			LegendRoot.GetInstance().ActiveObj(logicBanner);
		}
		//HUDCity的顶部ComBanner
		UIScript.ShowComBanner();
		UserData.GetInstance().SaveProfile();
	}

	public void OnSendMainCharacterBattleRequest(int levelID, sbyte[] friendID, int friendPostion)
	{
		// The attacker formation id is reset to 0 before the formation is sent along with the
		// level id.
		BattleOriginalInfo.GetInstance().AttackerFormationList.id = 0;
		NetworkManager.GetHandler().SendRequest(new StartMainCharacterBattleRequest(levelID, BattleOriginalInfo.GetInstance().AttackerFormationList));
	}

	/// <summary>
	/// Undoes OnLoseFocus when the city is on top again, and refreshes the bar at once instead of
	/// waiting for its 0.2-second poll.
	/// </summary>
	protected override void OnGetFocus()
	{
		base.OnGetFocus();
		m_HUDCityFunction.SetTouch( true );
		m_MouseCameraScript.enabled = true;
		LabelParent.SetActive (true);
		UIScript.RefreshUI ();
		mainCamera.enabled = true;
	}

	protected override void OnLoseFocus()
	{
		base.OnLoseFocus();
		m_HUDCityFunction.SetTouch( false );
		LabelParent.SetActive (false);
		m_MouseCameraScript.enabled = false;
		mainCamera.enabled = false;
        // Besides input, camera and labels, the rolling message list is cleared each time another
        // panel takes focus.
        LegendRoot.GetInstance().GetRollingMsg().Clear();
	}

	protected override void OnUpdate()
	{
		base.OnUpdate();
        LogicSpecialShop.CheckRefresh();
	}
	#region private attributes
	private Camera mainCamera;
	private HUDCityFunction m_HUDCityFunction;

	private GameObject m_EffectNewMail;

	private Timer.ITimerHandler m_Timer;

	private GameObject LabelParent;
	/// <summary>
	/// Set by ShowBanner and run when any banner opened from OnGetBannerMsgResponse or ShowShop
	/// closes; while it is null, closing a banner continues nothing.
	/// </summary>
	private UnityEngine.Events.UnityAction bannerFinishAction;
	#endregion
	#region private methods
	private void CheckNeedReconnectBattle()
	{
		if (BattleReconnecter.IsBattleStart ()) 
		{
			string battleId = BattleReconnecter.GetBattleID ();
			if (battleId != string.Empty) 
			{
				NetworkManager.GetHandler ().SendRequest (new CheckBattleValidRequest (battleId));
			}
		}
	}

	private void PopBattleReconnectDialog()
	{
		// Button 1 marks the reconnect, copies the saved battle at GetRepIndex into
		// BattleOriginalInfo and enters the battle; any other button records that battle as over.
		LegendRoot.GetInstance().PopQueryDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_42}"), delegate(AlertDialog alertDialog, byte whichButton, int dialogId)
			{
				if (whichButton == 1)
				{
					BattleOriginalInfo.GetInstance().isNeedBattleReconnect = BattleReconnecter.IsBattleStart();
					BattleReconnecter.SetDataToBattleOriginalInfo(BattleReconnecter.GetRepIndex());
					alertDialog.Cancel();
					LegendRoot.GetInstance().GotoBattle();
				}
				else
				{
					BattleReconnecter.BattleOverRecord(BattleReconnecter.GetRepIndex());
					alertDialog.Cancel();
				}
			});
	}

	private void ShowCharacter()
	{
		LegendRoot.GetInstance().ActiveObj( new LogicCharacterEDUList());
	}

	private void ShowFriend()
	{
		LegendRoot.GetInstance ().ActiveObj (new LogicFriend ());
	}

	private void ShowSystem()
	{
		LegendRoot.GetInstance().ActiveObj( new LogicPlayerInfo());
	}

	private void ShowEquipment()
	{
		LegendRoot.GetInstance().ActiveObj( new LogicEquipmentBag());
	}

	private void ShowItem()
	{
		LegendRoot.GetInstance ().ActiveObj ( new LogicItemBag ());
	}

	private void ShowDrawCard()
	{
		LegendRoot.GetInstance ().GotoGacha ();
	}

	private void ShowFormation()
	{
		LegendRoot.GetInstance().GotoCityFormation();
	}

	private void ShowSmithy()
	{
		LegendRoot.GetInstance().GotoSmithy();
	}

	private void ShowMap()
	{
		LegendRoot.GetInstance().GotoMap(true);
	}

	private void ShowArena()
	{
		LegendRoot.GetInstance().ActiveObj(new UIArenaNewController());
    }

	private void ShowInfinity()
	{
		LegendRoot.GetInstance().GotoInfinity();
	}

	private void ShowDungeon()
	{
		LegendRoot.GetInstance().GotoDungeon();
	}

	private void ShowDailyLevel()
	{
        LegendRoot.GetInstance().ActiveObj(new LogicDailyLevel());
    }

    private void ShowActivity()
    {
		LegendRoot.GetInstance().ActiveObj( new LogicUIActivity() );
    }

	private void ShowMailBox()
	{
		LegendRoot.GetInstance ().ActiveObj (new LogicMailBox ());
	}
	private void ShowShop()
	{
		LegendRoot.GetInstance().PopShopList();
		// Follows the same daily rule as the login banner but uses the store flags and the
		// StoreBanner type; closing this banner also runs bannerFinishAction.
		if (!UserData.GetInstance().showBannerWhenOpenStore && UserData.GetInstance().isAnotherDayAfterLastTimeToSetStoreBanner)
		{
			UserData.GetInstance().showBannerWhenOpenStore = true;
		}
		if (UserData.GetInstance().showBannerWhenOpenStore)
		{
			LogicBanner logicBanner = new LogicBanner();
			logicBanner.bannerType = BannerType.StoreBanner;
			logicBanner.onObjDestroy = delegate()
			{
				if (bannerFinishAction != null)
				{
					bannerFinishAction();
				}
			};
			LegendRoot.GetInstance().ActiveObj(logicBanner);
		}
	}

	private void ShowChallengeArena(UnityEngine.Events.UnityAction callbackWhenDestroy, bool forceOpen)
	{
		// Opens only when LogicChallengeArena.IsGotoChallengeArena or forceOpen is set; when it is
		// skipped, callbackWhenDestroy is not called.
		if( LogicChallengeArena.IsGotoChallengeArena || forceOpen )
			LegendRoot.GetInstance().ActiveObj(new LogicChallengeArena(){onObjDestroy = delegate(){if (callbackWhenDestroy != null) {callbackWhenDestroy();}}});
	}

	private void Show7Days(UnityEngine.Events.UnityAction callbackWhenDestroy)
	{
		// A skipped panel calls the callback right away so the chain keeps going.
		if (!GameData.GetInstance().IsGet7DayRewardToday())
		{
			LegendRoot.GetInstance().ActiveObj( new Logic7Days()
			{
				onObjDestroy = delegate() {
					if (callbackWhenDestroy != null) {
						callbackWhenDestroy();
					}
				}
			});
		}else
		{
			if (callbackWhenDestroy != null) {
				callbackWhenDestroy();
			}
		}
	}

	public void ShowBanner(UnityEngine.Events.UnityAction callbackWhenDestroy)
	{
		// Stores the callback and waits for the 1109 response; the callback runs only when a
		// LogicBanner opened by that response closes.
		NetworkManager.GetHandler().RegisterResponseReceiver(1109, OnGetBannerMsgResponse);
		NetworkManager.GetHandler().SendRequest(new BannerRequest());
		bannerFinishAction = callbackWhenDestroy;
	}

	private void ShowQuest(UnityEngine.Events.UnityAction callbackWhenDestroy, bool forceOpen)
	{
		// Opens when today's sign-in is not done or forceOpen is set; otherwise the callback runs
		// at once.
		if (!GameData.GetInstance().isSignInToday || forceOpen)
		{
			//显示签到界面
			LegendRoot.GetInstance().ActiveObj( new LogicQuest(){onObjDestroy = delegate() {
					if (callbackWhenDestroy != null) {
						callbackWhenDestroy();
					}
				}});
		}else
		{
			if (callbackWhenDestroy != null) {
				callbackWhenDestroy();
			}
		}
	}

	private void ShowAnnouncement(UnityEngine.Events.UnityAction callbackWhenDestroy)
	{
		if (!UserData.GetInstance().showAnnouncementWhenLogin && UserData.GetInstance().isAnotherDayAfterLastTimeToSetAnnouncement)
		{
			UserData.GetInstance().showAnnouncementWhenLogin = true;
		}
		// The list object is created on every call but is only activated when it is not already
		// displayed and the login flag is on.
		LogicAnnouncementList logicAnnouncementList = new LogicAnnouncementList ();
		if( LogicAnnouncementList.IsDisplayed == false && UserData.GetInstance().showAnnouncementWhenLogin)
		{
			logicAnnouncementList.onObjDestroy = delegate() {
				if (callbackWhenDestroy != null) {
					callbackWhenDestroy();
				}
			};
			LegendRoot.GetInstance().ActiveObj( logicAnnouncementList );
		}else
		{
			if (callbackWhenDestroy != null) {
				callbackWhenDestroy();
			}
		}
	}

	private void ShowFiend()
	{
		// The unlock level comes from the formula named fiend_unlock. The fourth entry that
		// isLevelPass returns for it decides whether the panel opens or a fading tip is shown.
		int unlockLevel = (int)g.formula.GFormula.runFormula("fiend_unlock");
		bool[] isPass = GameData.GetInstance().isLevelPass(unlockLevel);
		if (isPass[3])
		{
			LegendRoot.GetInstance().ActiveObj(new LogicFiend());
		} else
		{
			LegendRoot.GetInstance().PopAutoFadeTips("邪神关卡未解锁");
		}
	}

    private void OnCheckBattleValid(LResponse response)
    {
        CheckBattleValidResponse msg = response as CheckBattleValidResponse;
        // A valid battle offers the reconnect dialog; otherwise the saved battle is recorded as
        // over without asking.
        if (msg.isValid)
        {
            PopBattleReconnectDialog();
        }
        else
        {
            BattleReconnecter.BattleOverRecord(BattleReconnecter.GetRepIndex());
        }
    }
	#endregion
	void OnMsg_GetIapGifsInfo(LResponse response)
	{
		// New IAP list data reloads the special-shop countdown that the bar shows.
		this.UIScript.RefreshSpecialShop ();
	}
}
