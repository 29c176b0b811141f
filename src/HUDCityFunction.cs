/*
 * Drives the city hub screen. Taps on scene buildings go through OnTapObject, which plays a sound
 * and calls the action assigned for that building, with some buildings gated by player level. Menu
 * buttons take their actions through write-only properties that add click listeners. Start first
 * loads a remote JSON config to set up banner buttons. It then loops once a second for the
 * object's life, copying GameData state into the "new" badges and showing or hiding time-limited
 * entry buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using Libra.Unity;
using Libra.Unity.UI;
using DG.Tweening;


public class HUDCityFunction : MonoBehaviour, ITapObjectListener
{
	/// <summary>
	/// Each building action starts as an empty delegate, so OnTapObject can call it before the
	/// owner assigns one; assigning replaces the delegate.
	/// </summary>
	public UnityAction onTapMap = () => { };
	public UnityAction onTapArena = () => { };
	public UnityAction onTapDrawCard = () => { };
	public UnityAction onTapDungeon = () => { };
	public UnityAction onTapInfinity = () => { };
	public UnityAction onTapFormation = () => { };
	public UnityAction onTapSmithy = () => { };
	public UnityAction onTapActivity = () => { };
	public UnityAction onTapMailBox = () => { };
	public UnityAction onTapShop = () => { };
	public UnityAction onTapChallengeArena = () => { };
	
	/// <summary>
	/// These button hooks have no getter, and each assignment adds one more onClick listener, so
	/// setting a hook twice makes one click run both actions.
	/// </summary>
	public UnityAction onTapItem
	{
		set { m_BtnItem.onClick.AddListener(value); }
	}
	
	public UnityAction onTapEquipment
	{
		set { m_BtnEquipment.onClick.AddListener(value); }
	}

	public UnityAction onTapRaidBoss
	{
		set { m_BtnRaidBoss.onClick.AddListener(value); }
	}
	
	public UnityAction onTapCharacter
	{
		set { m_BtnCharacter.onClick.AddListener(value); }
	}
	
	public UnityAction onTapQuest
	{
		set { m_BtnQuest.onClick.AddListener(value); }
	}
	
	public UnityAction onTapCollection
	{
		set { m_BtnCollection.onClick.AddListener(value); }
	}
	
	public UnityAction onTapFriend
	{
		set { m_BtnFriend.onClick.AddListener(value); }
	}
	
	public UnityAction onTapGift
	{
		set { m_BtnGift.onClick.AddListener(value); }
	}
	
	public UnityAction onTapFiend
	{
		set { m_BtnFiendBtn.onClick.AddListener(value); }
	}
	
	public UnityAction onTapStartTask
	{
		set { m_BtnStartTaskBtn.onClick.AddListener(value); }
	}

	public UnityAction onDungeonActivity
	{
		set { m_BtnDungeonActivity.onClick.AddListener(value); }
	}
	
	public UnityAction onActivityLevelBtn
	{
		set { activityLevelBtn.onClick.AddListener(value); }
	}
	
	public UnityAction onCostAndPurchargeReward
	{
		set { m_BtnCostAndPurchargeReward.onClick.AddListener(value);}
	}
	
	public UnityAction onIAPGiftPackBtn
	{
		set { m_IAPGiftPackBtn.onClick.AddListener(value);}
	}
	
	/// <summary>
	/// Each badge flag reads and writes its GameObject's active state directly; the Start loop
	/// keeps them in step with GameData.
	/// </summary>
	public bool signCostAndPurchaseRewardNewEnable
	{
		get { return m_GoCostAndPurchaseNewSign.activeSelf; }
		set { m_GoCostAndPurchaseNewSign.SetActive(value);  }
	}
	
	public bool signLevelRewardNewEnable
	{
		get { return m_GoLevelRewardNewSign.activeSelf; }
		set { m_GoLevelRewardNewSign.SetActive(value);  }
	}
	
	public bool signGiftNewEnable
	{
		get { return m_GoGifitNewSign.activeSelf; }
		set { m_GoGifitNewSign.SetActive(value); }
	}
	
	public bool signCharacterNewEnable
	{
		get { return m_GoCharacterNewSign.activeSelf;  }
		set { m_GoCharacterNewSign.SetActive(value);  }
	}
	
	public bool signEquipmentNewEnable
	{
		get { return m_GoEquipmentNewSign.activeSelf;  }
		set { m_GoEquipmentNewSign.SetActive(value);  }
	}
	
	public bool signItemNewEnable
	{
		get { return m_GoItemNewSign.activeSelf;  }
		set { m_GoItemNewSign.SetActive(value);  }
	}
	
	public bool signQuestNewEnable
	{
		get { return m_GoQuestNewSign.activeSelf;  }
		set { m_GoQuestNewSign.SetActive(value);  }
	}
	
	public bool signFriendNewEnable
	{
		get { return m_GoFriendNewSign.activeSelf;  }
		set { m_GoFriendNewSign.SetActive(value);  }
	}

	/// <summary>
	/// Turns tap detection on or off for each building script collected in Awake.
	/// </summary>
	public void SetTouch(bool enable)
	{
		foreach (TapObjectScript script in m_TapBuilding)
		{
			script.enabled = enable;
		}
	}
	
	/// <summary>
	/// Tags that match no branch only play the sound. Five buildings (Arena, Dungeon, Unlimit,
	/// Smithy, ChallengeArena) first compare the player level with an unlock level from a formula.
	/// Below that level, a warning showing the level appears and the action is not called. Example:
	/// unlock level 20 warns a level 19 player and opens for level 20.
	/// </summary>
	public void OnTapObject(TapObjectScript script)
	{
		AudioManager.GetInstance().PlaySound("Audio/UISFX/ME5");
		if (script.IsThisBuildingTag("Building_MainTask"))
		{
			onTapMap();
		}
		else if (script.IsThisBuildingTag("Building_Arena"))
		{
			int open_level = g.formula.GFormula.runIntFormula(ConstantData.Frm_Tournament_Unlock_Level);
			if (GameData.GetInstance().playerLv < open_level)
			{
				LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_44}",open_level));
			}
			else
			{
				onTapArena();
			}
		}
		else if (script.IsThisBuildingTag("Building_DrawCard"))
		{
			onTapDrawCard();
		}
		else if (script.IsThisBuildingTag("Building_Dungeon"))
		{
			int open_level = g.formula.GFormula.runIntFormula(ConstantData.Frm_Dungeon_Unlock_Level);
			if (GameData.GetInstance().playerLv < open_level)
			{
				LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_44}",open_level));
			}
			else
			{
				onTapDungeon();
			}
		}
		else if (script.IsThisBuildingTag("Building_Unlimit"))
		{
			int open_level = g.formula.GFormula.runIntFormula(ConstantData.Frm_Infinitylevel_Unlock_Level);
			if (GameData.GetInstance().playerLv < open_level)
			{
				LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_44}",open_level));
			}
			else
			{
				onTapInfinity();
			}
		}
		else if (script.IsThisBuildingTag("Building_Formation"))
		{
			onTapFormation();
		}
		else if (script.IsThisBuildingTag("Building_Smithy"))
		{
			int open_level = g.formula.GFormula.runIntFormula(ConstantData.Frm_Forge_Unlock_Level);
			if (GameData.GetInstance().playerLv < open_level)
			{
				LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_44}",open_level));
			}
			else
			{
				onTapSmithy();
			}
		}
		else if (script.IsThisBuildingTag("Building_Daily"))
		{
			onTapActivity();
		}
		else if (script.IsThisBuildingTag("Building_MailBox"))
		{
			onTapMailBox();
		}
		else if (script.IsThisBuildingTag("Building_Shop"))
		{
			onTapShop();
		}
		else if (script.IsThisBuildingTag("Building_ChallengeArena"))
		{
			
			int open_level = g.formula.GFormula.runIntFormula(ConstantData.Frm_Challenge_Arena_Unlock_Level);
			if (GameData.GetInstance().playerLv < open_level)
			{
				LegendRoot.GetInstance().PopConfirmDialog(LocalizationManager.GetInstance().GetString("${UI_WARNING_44}",open_level));
			}
			else
			{
				onTapChallengeArena();
			}
		}
	}
	
	/// <summary>
	/// Open while the current time lies within event table row 1's start and end times. Awake
	/// checks this only once, so the collection button does not change while this object lives.
	/// </summary>
	private bool IsCollectionOpen()
	{
		string tempStartTime = legend.battle.logic.EventManagerReader.GetInstance().GetTable(1).event_start_time;
		string tempEndTime = legend.battle.logic.EventManagerReader.GetInstance().GetTable(1).event_end_time;
		return GameData.GetInstance().IsWithinTheTimeSpan(tempStartTime, tempEndTime);
	}
	
	
	// Use this for initialization
	void Awake ()
	{
		// Registers only with the TapObjectScripts that exist in the scene when Awake runs. The
		// array is kept so OnDestroy can unregister exactly that set.
		m_TapBuilding = UnityEngine.Object.FindObjectsOfType<TapObjectScript>();
		foreach (TapObjectScript script in m_TapBuilding)
		{
			script.AddListener(this);
		}
		
		// The other badges keep their scene state until the first pass of the Start loop.
		m_GoCharacterNewSign.SetActive(false);
		m_GoEquipmentNewSign.SetActive(false);
		m_GoItemNewSign.SetActive(false);
		m_GoQuestNewSign.SetActive(false);
		m_GoFriendNewSign.SetActive(false);

		
		if (IsCollectionOpen ())
		{
			m_BtnCollection.gameObject.SetActive (true);
		}
		else
		{
			m_BtnCollection.gameObject.SetActive (false);
		}
	}
	
	void OnDestroy()
	{
		foreach (TapObjectScript script in m_TapBuilding)
		{
			script.RemoveListener(this);
		}
	}
	
	TapObjectScript[] m_TapBuilding;
	
	[SerializeField] private Button m_BtnRaidBoss;
	[SerializeField] private Button m_BtnCharacter;
	[SerializeField] private Button m_BtnEquipment;
	[SerializeField] private Button m_BtnItem;
	[SerializeField] private Button m_BtnQuest;
	[SerializeField] private Button m_BtnCollection;
	[SerializeField] private Button m_BtnFriend;
	[SerializeField] private Button m_BtnFiendBtn;
	[SerializeField] private Button m_BtnStartTaskBtn;

	[SerializeField] private GameObject m_GoCharacterNewSign;
	[SerializeField] private GameObject m_GoEquipmentNewSign;
	[SerializeField] private GameObject m_GoItemNewSign;
	[SerializeField] private GameObject m_GoQuestNewSign;
	[SerializeField] private GameObject m_GoFriendNewSign;
	[SerializeField] private GameObject m_GoCostAndPurchaseNewSign;
	[SerializeField] private GameObject m_GoLevelRewardNewSign;	
	[SerializeField] private GameObject m_GoGifitNewSign;
	[SerializeField] private GameObject m_StartTaskNewSign;
	
	[SerializeField] private Button m_BtnGift;
	[SerializeField] private Button m_BtnDungeonActivity;
	[SerializeField] private Button m_BtnCostAndPurchargeReward;
	[SerializeField] private Button activityLevelBtn;
	
	[SerializeField] private Button m_IAPGiftPackBtn;

	private IEnumerator Start()
	{
		m_BtnGift.transform.GetComponentInChildren<Text>().text = LocalizationManager.GetInstance().GetString("${UI_MENU_11}");
		// Both stay hidden unless something shows them: the gift pack button appears only after
		// the config loads, and the reward group only when the loop finds its event active.
		m_IAPGiftPackBtn.gameObject.SetActive(false);
		m_BtnCostAndPurchargeReward.transform.parent.gameObject.SetActive(false);
		string configTxt = "http://cdn.game-config.example/china_release/legend_config_china.txt";
		// Random.Range with ints excludes the upper bound, so the query value runs from 100 to
		// 999999. It changes the URL on each request so a cached copy is not reused.
		WWW www = new WWW(configTxt + "?t=" + Random.Range(100,1000000));

		// The polling loop below waits for this download to finish, whether or not it fails.
		yield return www;
		try
		{
			// On a download error nothing is parsed: the pack button stays hidden and the
			// collection icon is not loaded.
			if (www.error != null)
			{
			}
			else
			{
				// The JSON is stored on GameData before any key is read. A bad document or a
				// missing key throws and is logged below, which skips the remaining icon setup but
				// still lets the loop start.
				LitJson.JsonData temData = LitJson.JsonMapper.ToObject(www.text);
				GameData.GetInstance ().GetImageUrlJason = temData;
				
				string Url = (string)temData["package_entrance_banner_url"];
				// Element 1 of the split is passed as LoadImage's first argument and element 0 as
				// its second, the same for both banners.
				string[] iconUrl = RichTextManager.SplitImgUrl(Url);
				m_IAPGiftPackBtn.gameObject.SetActive(true);
				m_IAPGiftPackBtn.GetComponentInChildren<RawImageGetter>().LoadImage(iconUrl[1],iconUrl[0]);
				
				string urlCollect = (string)temData["activitylevel_entrance_1_url"];
				string[] iconUrlCollect = RichTextManager.SplitImgUrl(urlCollect);
				m_BtnCollection.GetComponentInChildren<RawImageGetter>().LoadImage(iconUrlCollect[1],iconUrlCollect[0]);
			}
		}
		catch (System.Exception ex)
		{
			Debug.Log(ex.Message);
		}
		
		// Each flag is written only when GameData's value differs from what is shown, so unchanged
		// badges are not reset every second.
		while(true)
		{
			GameData gameData = GameData.GetInstance();
			
			if(gameData.IsHasNewCharacterGet() != signCharacterNewEnable)
			{
				signCharacterNewEnable = gameData.IsHasNewCharacterGet();
			}
			if(gameData.IsHasNewEquipmentGet() != signEquipmentNewEnable)
			{
				signEquipmentNewEnable = gameData.IsHasNewEquipmentGet();
			}
			if(gameData.IsHasNewItemGet() != signItemNewEnable)
			{
				signItemNewEnable = gameData.IsHasNewItemGet();
			}
			// Either source differing from the badge triggers a recompute, and the badge then
			// shows if at least one is true. The friend check below follows the same pattern.
			if(gameData.isHasAchievementFinish != signQuestNewEnable || gameData.IsHasDailyTaskFinish() != signQuestNewEnable)
			{
				signQuestNewEnable = gameData.isHasAchievementFinish | gameData.IsHasDailyTaskFinish();
			}
			if(gameData.isHasNewFriendAgree != signFriendNewEnable || gameData.isHasNewFriendAdded != signFriendNewEnable)
			{
				signFriendNewEnable = gameData.isHasNewFriendAgree || gameData.isHasNewFriendAdded;
			}
			if( gameData.WhetherThereIsCumulativeReward() != signCostAndPurchaseRewardNewEnable)
			{
				signCostAndPurchaseRewardNewEnable = gameData.WhetherThereIsCumulativeReward();
			}
			if( gameData.WhetherThereIsLevelReward() != signLevelRewardNewEnable)
			{
				signLevelRewardNewEnable = gameData.WhetherThereIsLevelReward();
			}
			if(GameData.GetInstance().IsHasNewMailToRead() != signGiftNewEnable)
			{
				signGiftNewEnable = GameData.GetInstance().IsHasNewMailToRead();
			}
			if (gameData.HasFinishStartTaskButNotGotReward())
			{
				m_StartTaskNewSign.SetActive(true);
			}
			else
			{
				m_StartTaskNewSign.SetActive(false);
			}

			// Once the final start-task reward is collected the button is hidden, and nothing in
			// this loop shows it again.
			StartTaskData lastReward = GameData.GetInstance().GetStartTaskFinalReward();
			if (lastReward !=null && lastReward.GetQuestState() == ConstantQuestState.RewardGot)
			{
				m_BtnStartTaskBtn.gameObject.SetActive(false);
			}

			// With promotion data, buyGrowth is applied only while the group is hidden, so once
			// shown it stays until the promotion data is null. Without promotion data the group is
			// hidden on every pass.
			if (GameData.GetInstance().Player.PPromotion != null ) 
			{
				if(!activityLevelBtn.transform.parent.gameObject.activeSelf)
				{
					ShowLevelRewardBtn(GameData.GetInstance().Player.PPromotion.buyGrowth);
				}
			}
			else
			{
				ShowLevelRewardBtn(false);
			}
			
			// Event table row 2 is checked each second, so the reward group appears or disappears
			// as the current time enters or leaves its span.
			g.txt.TXTFactory.TXTeventmanager eventData = legend.battle.logic.EventManagerReader.GetInstance().GetTable(2);
			if(GameData.GetInstance().IsWithinTheTimeSpan(eventData.event_start_time,eventData.event_end_time))
			{
				m_BtnCostAndPurchargeReward.transform.parent.gameObject.SetActive(true);
			}
			else
			{
				m_BtnCostAndPurchargeReward.transform.parent.gameObject.SetActive(false);
			}
			yield return new WaitForSeconds(1.0f);
		}
	}

	/// <summary>
	/// Toggles the parent group of the level reward button, not just the button.
	/// </summary>
	public void ShowLevelRewardBtn(bool bValue)
	{
		activityLevelBtn.transform.parent.gameObject.SetActive(bValue);
	}
}
