/*
 * Drives the player-info and settings screen, where a group of toggles each shows one content
 * panel. Awake wires every toggle to OpenTogglePanel, which hides the previously shown panel,
 * shows the new one and sets the right-hand panel's visibility. Some toggles also fill data:
 * player stats from GameData, or rule texts from LocalizationManager. The rule, privacy and law
 * toggles share one rule panel and differ only in the localized strings they load. Button actions
 * come from outside through write-only properties.
 */
using UnityEngine;

using UnityEngine.Events;
using UnityEngine.UI;
using Libra.Unity.UI;
using DG.Tweening;

public class UIPlayerInfo :BaseUGUI
{
	#region 内部属性

	[SerializeField]
	private Button m_BtnEsc;

	[SerializeField]
	private Button m_BtnHandbook;

	[SerializeField]
	private Button m_BtnAnnouncement;
    
    [SerializeField]
    private Button m_Btn7Days;
    
    [SerializeField]
    private Button m_BtnMail;

	[SerializeField]
	private Button m_BtnOpenFriend;

	[SerializeField]
	private Button m_BtnOpenHelp;

	[SerializeField]
	private Button m_BtnOpenFaq;

	[SerializeField]
	private Button m_BtnOpenConvention;

	[SerializeField]
	private Button m_BtnOpenPrivacy;

	[SerializeField]
	private Button m_BtnLogOut;

	[SerializeField]
	private Button m_BtnDataTransform;

	[SerializeField]
	private Button m_BtnNameChange;

	[SerializeField]
	private Button m_BtnDataReset;

	[SerializeField]
	private GameObject m_PanelRight;

	[SerializeField]
	private GameObject m_PanelPlayerInfo;

	[SerializeField]
	private GameObject m_PanelAudio;

	[SerializeField]
	public GameObject m_PanelMemory;

	[SerializeField]
	public GameObject m_PanelPush;

	[SerializeField]
	public GameObject m_PanelRule;

	[SerializeField]
	public GameObject m_PanelSavePower;

	[SerializeField]
	private GameObject m_PanelCharacterList;
    
    [SerializeField]
        public GameObject m_PanelRedeem;

	[SerializeField]
	private Toggle m_TglPlayerInfo;

	[SerializeField]
	private Toggle m_TglVolunteerSetting;

	[SerializeField]
	private Toggle m_TglSoundSetting;

	[SerializeField]
	private Toggle m_TglMemory;

	[SerializeField]
	private Toggle m_TglPush;

	[SerializeField]
	private Button m_TglDataReset;

	[SerializeField]
	private Toggle m_TglRule;

	[SerializeField]
	private Toggle m_TglPravicy;

	[SerializeField]
	private Toggle m_TglLaw;

	[SerializeField]
	private Toggle m_TglOpenSavePower;
    
    [SerializeField]
        private Toggle m_Redeem;

	[SerializeField]
	private Text m_TxtPlayerName;

	[SerializeField]
	private Text m_TxtPlayerUID;

	[SerializeField]
	private Text m_TxtPlayerLv;

	[SerializeField]
	private Text m_TxtPlayerGold;

	[SerializeField]
	private Text m_TxtPlayerDiamond;
	[SerializeField]
	private Text m_TxtPlayerDiamondPay;
	[SerializeField]
	private Text m_TxtPlayerDiamondFree;

	[SerializeField]
	private Text m_TxtRuleTitle;

	[SerializeField]
	private Text m_TxtRuleText;

	/// <summary>
	/// Panel shown by the last toggle that turned on; it is null until the first one, so
	/// OpenTogglePanel has nothing to hide then.
	/// </summary>
	private GameObject m_CurrentOpenToggle;

	/// <summary>
	/// Taken from this same GameObject in Awake and refreshed each time the volunteer-setting
	/// toggle turns on.
	/// </summary>
	[HideInInspector]
	public UIVolunteerCharacterList UIVCharacterList;

	#endregion

	#region 对外属性

	/// <summary>
	/// Each setter here adds a listener rather than replacing one, so assigning twice makes the
	/// button call both actions, and the property cannot be read back.
	/// </summary>
	public UnityAction onTapReturn
	{
		set{m_BtnEsc.onClick.AddListener(value);}
	}

	public UnityAction onTapHandbook
	{
		set{m_BtnHandbook.onClick.AddListener(value);}
	}

	public UnityAction onTapAnnouncement
	{
		set{m_BtnAnnouncement.onClick.AddListener(value);}
	}
    
    public UnityAction onTap7Days
	{
		set{m_Btn7Days.onClick.AddListener(value);}
	}

	public UnityAction onTapExit
	{
		set{m_BtnLogOut.onClick.AddListener(value);}
	}

	public UnityAction onTapDataTransform
	{
		set{m_BtnDataTransform.onClick.AddListener(value);}
	}

	public UnityAction onTapNameChange
	{
		set{m_BtnNameChange.onClick.AddListener(value);}
	}

	public UnityAction onTapOpenFriend
	{
		set{m_BtnOpenFriend.onClick.AddListener(value);}
	}

	public UnityAction onTapOpenHelp
	{
		set{m_BtnOpenHelp.onClick.AddListener(value);}
	}

	public UnityAction onTapOpenFaq
	{
		set{m_BtnOpenFaq.onClick.AddListener(value);}
	}

	public UnityAction onTapOpenConvention
	{
		set{m_BtnOpenConvention.onClick.AddListener(value);}
	}

	public UnityAction onTapOpenPrivacy
	{
		set{m_BtnOpenPrivacy.onClick.AddListener(value);}
	}


	public UnityAction onTapDataReset
	{
		set{m_BtnDataReset.onClick.AddListener(value);}
	}

	#endregion

	#region 内部方法

	private void Awake()
	{
		UIVCharacterList = this.gameObject.GetComponent<UIVolunteerCharacterList>();
		// Listeners react only to a toggle turning on and ignore turning off; the panel switch
		// happens when the next toggle turns on.
		m_TglPlayerInfo.onValueChanged.AddListener((bool isVisible) => 
		{
			if(isVisible)
			{
				OpenTogglePanel(m_PanelPlayerInfo);
				// Stats are copied from GameData when this tab opens, so they show the values from
				// that moment; only the name is kept current, by Update.
				SetPlayerData();
			}
		});

		m_TglVolunteerSetting.onValueChanged.AddListener((bool isVisible) => 
		{
			if(isVisible)
			{
				OpenTogglePanel(m_PanelCharacterList);
				UIVCharacterList.Refresh();
			}
		});

		m_TglSoundSetting.onValueChanged.AddListener((bool isVisible) => 
		{
			if(isVisible)
			{
				OpenTogglePanel(m_PanelAudio);
			}
		});

		m_TglMemory.onValueChanged.AddListener((bool isVisible) => 
		{
			if(isVisible)
			{
				OpenTogglePanel(m_PanelMemory);
			}
		});

		m_TglPush.onValueChanged.AddListener((bool isVisible) => 
		{
			if(isVisible)
			{
				OpenTogglePanel(m_PanelPush);
			}
		});

		m_TglRule.onValueChanged.AddListener((bool isVisible) => 
		{
			if(isVisible)
			{
				OpenTogglePanel(m_PanelRule);
				// The rule panel is shared, so its title and body are rewritten each time any of
				// the three rule-style toggles opens it.
				m_TxtRuleTitle.text = LocalizationManager.GetInstance().GetString("${UI_SYS_39}");
				m_TxtRuleText.text = LocalizationManager.GetInstance().GetString("${UI_SYS_82}");
			}
		});

		m_TglPravicy.onValueChanged.AddListener((bool isVisible) => 
		{
			if(isVisible)
			{
				OpenTogglePanel(m_PanelRule);
				m_TxtRuleTitle.text = LocalizationManager.GetInstance().GetString("${UI_SYS_40}");
				m_TxtRuleText.text = LocalizationManager.GetInstance().GetString("${UI_SYS_83}");
			}
		});

		m_TglLaw.onValueChanged.AddListener((bool isVisible) => 
		{
			if(isVisible)
			{
				OpenTogglePanel(m_PanelRule);
				m_TxtRuleTitle.text = LocalizationManager.GetInstance().GetString("${UI_SYS_96}");
				m_TxtRuleText.text = LocalizationManager.GetInstance().GetString("${UI_SYS_97}");
			}
		});

		m_TglOpenSavePower.onValueChanged.AddListener((bool isVisible) => 
			{
				if(isVisible)
				{
					OpenTogglePanel(m_PanelSavePower);
				}
			});
        
        m_Redeem.onValueChanged.AddListener((bool isVisable) =>
                    {
                if (isVisable)
                {
                OpenTogglePanel(m_PanelRedeem);
                }
                });
        
		// Set after all listeners are registered so the player-info listener can run and show its
		// panel; Toggle raises onValueChanged only when the value changes, so nothing runs here if
		// the toggle is already on.
		m_TglPlayerInfo.isOn = true;
	}

	private void Start()
	{
		// These three toggles are hidden after Awake; their listeners stay registered, but the
		// user cannot reach them.
		m_TglRule.gameObject.SetActive(false);
		m_TglPravicy.gameObject.SetActive(false);
		m_TglLaw.gameObject.SetActive(false);
	}

	void Update()
	{
		// Runs every frame, so the name text follows GameData.playerName even after SetPlayerData
		// filled it earlier.
		m_TxtPlayerName.text = GameData.GetInstance().playerName;
	}

	private void SetPlayerData()
	{
		m_TxtPlayerName.text = GameData.GetInstance().playerName;
		m_TxtPlayerUID.text = GameData.GetInstance().pid16;
		m_TxtPlayerLv.text = GameData.GetInstance().playerLv.ToString();
		m_TxtPlayerGold.text = GameData.GetInstance().money.ToString();
		m_TxtPlayerDiamond.text = GameData.GetInstance().gem.ToString();
		// Paid and free gem counts go through localized format strings, while the total gem count
		// is shown as a plain number.
		m_TxtPlayerDiamondPay.text = LocalizationManager.GetInstance().GetString("${UI_SYS_92}", GameData.GetInstance().gempay);
		m_TxtPlayerDiamondFree.text = LocalizationManager.GetInstance().GetString("${UI_SYS_93}", GameData.GetInstance().gemfree);
	}

	private void OpenTogglePanel(GameObject newPanel)
	{
		// The previous panel is hidden first; if newPanel is that same object, it is hidden and
		// then shown again, which is how the three rule toggles reuse one panel.
		if(m_CurrentOpenToggle != null)
		{
			m_CurrentOpenToggle.SetActive(false);
		}

		newPanel.SetActive(true);
		m_CurrentOpenToggle = newPanel;

		// Opening the character list hides the right-hand panel; opening any other panel shows it.
		if(m_CurrentOpenToggle == m_PanelCharacterList)
		{
			m_PanelRight.SetActive(false);
		}
		else
		{
			m_PanelRight.SetActive(true);
		}
	}

	#endregion
}
