/*
 * Holds the system menu's buttons, volume sliders, save-power buttons and portrait, passing their
 * events to actions set from outside. Refresh sets the slider positions, and
 * RefreshSavePowerToggle picks which save-power button shows. Awake hides both save-power buttons
 * until then and loads the player portrait from GameData.
 */
using UnityEngine;

using UnityEngine.Events;
using UnityEngine.UI;
using Libra.Unity.UI;
using DG.Tweening;

public class UISystem : BaseUGUI
{
	#region 内部属性

	[SerializeField]
	private Button m_BtnEsc;

	[SerializeField]
	private Button m_BtnReturn;

	[SerializeField]
	private Button m_BtnExit;

	[SerializeField]
	private Button m_BtnHandbook;

	[SerializeField]
	private Button m_BtnAnncouncement;

	[SerializeField]
	private Button m_BtnMail;

	[SerializeField]
	private Slider m_SliderMusic;

	[SerializeField]
	private Slider m_SliderSound;

	[SerializeField]
	private Button m_BtnOpenSavePower;

	[SerializeField]
	private Button m_BtnCloseSavePower;

	[SerializeField]
	private Button m_BtnOpenPlayerInfo;

	[SerializeField]
	private Image m_ImgPortrait;
	#endregion

	#region 对外属性

	/// <summary>
	/// The same action is added to both the return and escape buttons; as with the other setters,
	/// each assignment adds a listener rather than replacing one.
	/// </summary>
	public UnityAction onTapReturn
	{
		set{
            m_BtnReturn.onClick.AddListener(value);
            m_BtnEsc.onClick.AddListener(value);
        }
	}

	public UnityAction onTapExit
	{
		set{m_BtnExit.onClick.AddListener(value);}
	}

	public UnityAction onTapHandbook
	{
		set{m_BtnHandbook.onClick.AddListener(value);}
	}

	public UnityAction onTapAnncouncement
	{
		set{m_BtnAnncouncement.onClick.AddListener(value);}
	}

	public UnityAction onTapMail
	{
		set{m_BtnMail.onClick.AddListener(value);}
	}

	public UnityAction onTapPlayerInfo
	{
		set{m_BtnOpenPlayerInfo.onClick.AddListener(value);}
	}

	public UnityAction<float> onMusicValueChanged
	{
		set{m_SliderMusic.onValueChanged.AddListener(value);}
	}

	public UnityAction<float> onSoundValueChanged
	{
		set{m_SliderSound.onValueChanged.AddListener(value);}
	}

	/// <summary>
	/// Unlike the other actions, this one is stored and only read when a save-power button is
	/// clicked, so setting it after Awake still takes effect.
	/// </summary>
	public UnityAction<bool> onSavePowerToggle
	{
		get;
		set;
	}

	#endregion

	#region 对外方法
	public void Refresh(float musicValue, float soundValue)
	{
		// Setting a slider's value raises its onValueChanged when the value changes, so actions
		// added through onMusicValueChanged or onSoundValueChanged may run here.
		m_SliderMusic.value = musicValue;
		m_SliderSound.value = soundValue;
	}

	public void RefreshSavePowerToggle(bool isOn)
	{
		// When isOn is true, the Close button shows and its click passes false; otherwise the Open
		// button shows and passes true.
		m_BtnOpenSavePower.gameObject.SetActive(!isOn);
		m_BtnCloseSavePower.gameObject.SetActive(isOn);
	}

	#endregion
	#region 内部方法

	void Awake()
	{
		m_BtnOpenSavePower.gameObject.SetActive(false);
		m_BtnCloseSavePower.gameObject.SetActive(false);

		m_BtnOpenSavePower.onClick.AddListener(() => 
			{
				onSavePowerToggle(true);
			});

		m_BtnCloseSavePower.onClick.AddListener(() => 
			{
				onSavePowerToggle(false);
			});

		m_ImgPortrait.SetImage(GameData.GetInstance().playerPortraitName, true);
	}
	#endregion
}
