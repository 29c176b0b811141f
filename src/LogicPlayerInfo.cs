using System.IO;
using legend.battle.logic;
using Libra.Unity;
using Libra.Unity.UI;
using UnityEngine;

/// <summary>
/// The player's info and settings over the town: profile, volunteer hero, sound, push switches (kept
/// on the device), power saving and the redeem code; and the ways to the announcements, the sign-in,
/// the rules and back to the title.
/// </summary>
public class LogicPlayerInfo : LIBUnityUIObj<UIPlayerInfo>
{
	private const int SUBMIT_REDEEM_CODE = 1201;
	private const string k_PushSettingKey = "push_setting";
	private const int k_AllPush = 15;
	private const string k_SavePowerFile = "/savepower.txt";

	private UIPushNotification m_Push;

	protected override void OnCreate()
	{
		base.OnCreate();
		LoadSavePower();
		SetPrefab("UI/System/UIPlayerInfo", string.Empty);
		UIScript.onTapReturn = Finish;
		UIScript.onTapAnnouncement = () => LegendRoot.GetInstance().ActiveObj(new LogicAnnouncementList());
		UIScript.onTap7Days = () => LegendRoot.GetInstance().ActiveObj(new Logic7Days());
		UIScript.onTapOpenHelp = () => LegendRoot.GetInstance().ActiveObj(new LogicRule());
		UIScript.onTapExit = LegendRoot.GetInstance().GotoEnterGame;

		int pushSetting = PlayerPrefs.GetInt(k_PushSettingKey, k_AllPush);
		m_Push = UIScript.m_PanelPush.GetComponent<UIPushNotification>();
		m_Push.Refresh(pushSetting);
		UIScript.m_PanelSavePower.GetComponent<UISavePower>().Refresh(pushSetting);

		UISystem audio = UIScript.GetComponentInChildren<UISystem>(true);
		audio.Refresh(AudioManager.GetInstance().musicVolume, AudioManager.GetInstance().soundVolume);
		audio.onMusicValueChanged = v => AudioManager.GetInstance().musicVolume = v;
		audio.onSoundValueChanged = v => AudioManager.GetInstance().soundVolume = v;

		UIScript.m_PanelRedeem.GetComponent<UIRedeem>().submitRedeemCode = code =>
		{
			NetworkManager.GetHandler().SendRequest(new SubmitRedeemCodeRequest(code));
		};
		NetworkManager.GetHandler().RegisterResponseReceiver(SUBMIT_REDEEM_CODE, OnRedeem);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		NetworkManager.GetHandler().CancelResponseReceiver(SUBMIT_REDEEM_CODE, OnRedeem);
		PlayerPrefs.SetInt(k_PushSettingKey, m_Push.GetPushStatus());
	}

	/// <summary>
	/// Until a switch sets it this run, the frame rate is the saved choice: power saving ("1") at 30.
	/// </summary>
	private static void LoadSavePower()
	{
		if (Application.targetFrameRate == 60 || Application.targetFrameRate == 30)
		{
			return;
		}
		string file = Application.persistentDataPath + k_SavePowerFile;
		Application.targetFrameRate = File.Exists(file) && File.ReadAllText(file) == "1" ? 30 : 60;
	}

	private void OnRedeem(LResponse response)
	{
		SubmitRedeemCodeResponse rep = (SubmitRedeemCodeResponse)response;
		g.txt.TXTFactory.TXTgift gift = GiftReader.GetInstance().GetTable(rep.giftId);
		LegendRoot.GetInstance().PopConfirmIconDialog(LocalizationManager.GetInstance().GetString(gift.name), string.Empty,
			new GiftData(gift).BuildDataIconList());
	}
}
