/*
 * Shows push-notification and frame-rate settings as pairs of enable/disable buttons, where one
 * button of each pair is visible at a time. Refresh decodes a bit-flag integer into enableStatus
 * and the button states. The click handlers flip enableStatus and swap the visible button, and
 * GetPushStatus encodes enableStatus back into an integer. The frame-rate pair acts at once
 * instead, changing Application.targetFrameRate and rewriting savepower.txt under
 * persistentDataPath.
 */
using UnityEngine;

using UnityEngine.Events;
using UnityEngine.UI;
using Libra.Unity.UI;
using DG.Tweening;

public class UIPushNotification : MonoBehaviour
{
    #region 内部属性

	[SerializeField]
	private Button m_BtnEnableEnergy;

	[SerializeField]
	private Button m_BtnDisableEnergy;

	[SerializeField]
	private Button m_BtnEnableGacha;

	[SerializeField]
	private Button m_BtnDisableGacha;

	[SerializeField]
	private Button m_BtnEnableEvent;

	[SerializeField]
	private Button m_BtnDisableEvent;

	[SerializeField]
	private Button m_BtnEnableMail;

	[SerializeField]
	private Button m_BtnDisableMail;

	[SerializeField]
	private Button m_BtnEnableSavePower;

	[SerializeField]
	private Button m_BtnDisableSavePower;

	public UnityAction<bool> onToggleEnergyNotification = (bool a) => {};
	public UnityAction<bool> onToggleGachaNotification = (bool a) => {};
	public UnityAction<bool> onToggleEventNotification = (bool a) => {};
	public UnityAction<bool> onToggleMailyNotification = (bool a) => {};
	public UnityAction<bool> onToggleTaskNotification = (bool a) => {};

	/// <summary>
	/// One 0/1 entry per notification type, in bit order energy, gacha, event, mail; this array
	/// holds the state until GetPushStatus reads it.
	/// </summary>
	private int[] enableStatus = new int[5];
    #endregion

    #region 对外方法

    public void Refresh(int pushSetting)
	{
		for(int i = 0; i < enableStatus.Length; i++)
		{
			enableStatus[i] = 0;
		}

		var eng = false;
		var gac = false;
		var eve = false;
		var mai = false;
		// Bits map as 1 energy, 2 gacha, 4 event, 8 mail. For pushSetting 5 (binary 0101), energy
		// and event are on and gacha and mail are off. Higher bits are ignored.
		if( ( pushSetting & 1) == 1)
		{
			eng = true;
			enableStatus[0] = 1;
		}

		if( ( pushSetting & 2) == 2 )
		{
			gac = true;
			enableStatus[1] = 1;
		}

		if( ( pushSetting & 4) == 4 )
		{
			eve = true;
			enableStatus[2] = 1;
		}

		if( ( pushSetting & 8) == 8 )
		{
			mai = true;
			enableStatus[3] = 1;
		}

		// When a type is on, its Disable button is shown; otherwise its Enable button is shown.
		m_BtnDisableEnergy.gameObject.SetActive(eng);
		m_BtnEnableEnergy.gameObject.SetActive(!eng);
		m_BtnDisableGacha.gameObject.SetActive(gac);
		m_BtnEnableGacha.gameObject.SetActive(!gac);
		m_BtnDisableEvent.gameObject.SetActive(eve);
		m_BtnEnableEvent.gameObject.SetActive(!eve);
		m_BtnDisableMail.gameObject.SetActive(mai);
		m_BtnEnableMail.gameObject.SetActive(!mai);

		// Each button shows only for an exact frame rate, so at any rate other than 60 or 30 both
		// are hidden.
		m_BtnDisableSavePower.gameObject.SetActive(Application.targetFrameRate == 60);
		m_BtnEnableSavePower.gameObject.SetActive(Application.targetFrameRate == 30);
	}

	#endregion
    
	#region 内部方法

	private void Awake()
	{
		m_BtnEnableEnergy.onClick.AddListener(() => 
			{
				// Click handlers only update enableStatus and the buttons; nothing goes out until
				// GetPushStatus is called.
				enableStatus[0] = 1;
				m_BtnEnableEnergy.gameObject.SetActive(false);
				m_BtnDisableEnergy.gameObject.SetActive(true);
			});

		m_BtnDisableEnergy.onClick.AddListener(() => 
			{
				enableStatus[0] = 0;
				m_BtnEnableEnergy.gameObject.SetActive(true);
				m_BtnDisableEnergy.gameObject.SetActive(false);
			});

		m_BtnEnableGacha.onClick.AddListener(() => 
			{
				enableStatus[1] = 1;
				m_BtnEnableGacha.gameObject.SetActive(false);
				m_BtnDisableGacha.gameObject.SetActive(true);
			});

		m_BtnDisableGacha.onClick.AddListener(() => 
			{
				enableStatus[1] = 0;
				m_BtnEnableGacha.gameObject.SetActive(true);
				m_BtnDisableGacha.gameObject.SetActive(false);
			});

		m_BtnEnableEvent.onClick.AddListener(() => 
			{
				enableStatus[2] = 1;
				m_BtnEnableEvent.gameObject.SetActive(false);
				m_BtnDisableEvent.gameObject.SetActive(true);
			});

		m_BtnDisableEvent.onClick.AddListener(() => 
			{
				enableStatus[2] = 0;
				m_BtnEnableEvent.gameObject.SetActive(true);
				m_BtnDisableEvent.gameObject.SetActive(false);
			});

		m_BtnEnableMail.onClick.AddListener(() => 
			{
				enableStatus[3] = 1;
				m_BtnEnableMail.gameObject.SetActive(false);
				m_BtnDisableMail.gameObject.SetActive(true);
			});

		m_BtnDisableMail.onClick.AddListener(() => 
			{
				enableStatus[3] = 0;
				m_BtnEnableMail.gameObject.SetActive(true);
				m_BtnDisableMail.gameObject.SetActive(false);
			});

		m_BtnEnableSavePower.onClick.AddListener(() => 
			{
				// The old file is deleted before writing, so it ends up holding just "0" here, or
				// "1" for the 30 fps button.
				Application.targetFrameRate = 60;
	            BattleAutoTestUI.DeleteLocalTxt(Application.persistentDataPath, "/savepower.txt");
	            BattleAutoTestUI.SaveToLocalTxt(Application.persistentDataPath, "/savepower.txt", "0");
				m_BtnEnableSavePower.gameObject.SetActive(false);
				m_BtnDisableSavePower.gameObject.SetActive(true);
			});

		m_BtnDisableSavePower.onClick.AddListener(() => 
			{
				Application.targetFrameRate = 30;
	            BattleAutoTestUI.DeleteLocalTxt(Application.persistentDataPath, "/savepower.txt");
	            BattleAutoTestUI.SaveToLocalTxt(Application.persistentDataPath, "/savepower.txt", "1");
				m_BtnEnableSavePower.gameObject.SetActive(true);
				m_BtnDisableSavePower.gameObject.SetActive(false);
			});
	}


	#endregion

	#region 对外方法

	public int GetPushStatus()
	{
		// Inverse of Refresh's decoding: enableStatus {1,0,1,0} gives 1 | 0 | 4 | 0 = 5.
		return enableStatus[0] | (enableStatus[1] << 1) | (enableStatus[2] << 2) | (enableStatus[3] << 3);
	}
    #endregion
}
