using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Libra;
using Libra.Unity.UI;

/// <summary>
/// Top bar of the town screen. It repaints itself from GameData every 0.2 s in Update and forwards
/// the scroll-arrow hold state to CameraMove once per frame.
/// </summary>
public class HUDCityStateBar : MonoBehaviour 
{
	// ------------------------- serialize fields -------------------------
	[SerializeField] private Text m_TxtLv;
	[SerializeField] private Text m_TxtNickName;
	[SerializeField] private Text m_TxtExp;
	[SerializeField] private Text m_TxtMaxExp;
	[SerializeField] private Image m_ImgEnergy;
	[SerializeField] private Image m_ImgPortrait;
	[SerializeField] private Transform m_ContentRoot;
	[SerializeField] private Button m_BtnSpecialShop;
	[SerializeField] private Button m_BtnSystem;
	[SerializeField] private Text m_TxtSpecialShopTimeLimit;
	[SerializeField] private ComBanner m_ComBanner;
	[SerializeField] private Image m_CameraLeftImg;
	[SerializeField] private Image m_CameraRightImg;
	// -------------------------- properties ------------------------------
	public Transform contentRoot { get { return m_ContentRoot; } }
	/// <summary>
	/// Setting this adds a listener and never replaces one, so each assignment stacks another
	/// handler on the button.
	/// </summary>
	public UnityAction onTapSpecialShop 	
	{ 
		set{ m_BtnSpecialShop.onClick.AddListener( value );} 
	}
	public UnityAction onTapSystem 	
	{ 
		set{ m_BtnSystem.onClick.AddListener( value );} 
	}
	/// <summary>
	/// Starts as an empty delegate so the banner tap can call it with no null check before a real
	/// handler is assigned.
	/// </summary>
	public UnityAction<BannerData> onTapBanner = delegate(BannerData a) {};
	// ------------------------ private attributes --------------------------
	private string m_LastPlayerPortraitName = string.Empty;
	private float m_StartTime;
	// ------------------------ method list ---------------------------------

    private CountDownData m_CountDownData;
    /// <summary>
    /// Takes a fresh countdown object from GameData. RefreshUI only reads the remaining-time text
    /// from it and leaves the label alone while it is null.
    /// </summary>
    public void RefreshSpecialShop()
    {
        m_CountDownData = GameData.GetInstance().GetSpecialShopTimeLimit();
    }

    public void RefreshUI()
    {
        GameData gameData = GameData.GetInstance();
        if (gameData.Player == null) return;
        m_TxtLv.text = string.Empty + gameData.playerLv;
        m_TxtNickName.text = string.Empty + gameData.playerName;
        m_TxtExp.text = string.Empty + gameData.playerExp;
        m_TxtMaxExp.text = "/" + gameData.playerMaxExp;
        // Integer fields are cast to float so the division gives a fraction; for example 30 / 120
        // gives 0.25. A max energy of zero gives NaN or Infinity here.
        m_ImgEnergy.fillAmount = (float)gameData.playerEnergy / (float)gameData.playerMaxEnergy;
        // The portrait is reloaded only when the name changes, which keeps this
        // five-times-a-second refresh from reloading the image each time.
        if (m_LastPlayerPortraitName.Equals(gameData.playerPortraitName) == false)
        {
            m_LastPlayerPortraitName = gameData.playerPortraitName;
            PNGs.SetImage(m_ImgPortrait, gameData.playerPortraitName);
        }
        if (m_CountDownData != null)
        {
            m_TxtSpecialShopTimeLimit.text = m_CountDownData.remainingTimeStr;
        }
    }

	public void ShowComBanner()
	{
		// The banner strip is switched on only when there is data. It is never switched off here,
		// so an empty list later leaves it as it was.
		if ( GameData.GetInstance().GetHUDCityBannerDataList().Count > 0 )
		{
			m_ComBanner.gameObject.SetActive(true);					
			m_ComBanner.Refresh(GameData.GetInstance().GetHUDCityBannerDataList());
		}		
	}

	private void Start()
	{
		// Wrapped in a lambda so a later reassignment of onTapBanner still takes effect; copying
		// the delegate directly would keep only its value at Start.
		m_ComBanner.onTapBanner = delegate(BannerData bannerData) {
			onTapBanner( bannerData );
		};
		RefreshSpecialShop();
		AddCameraImgEvent();
		if( ConstantData.IS_HEXIE )
			ModifyShopImage();
	}

	private void ModifyShopImage()
	{
		var imgObj = GameObject.Find("__Scene/main_new/Object43/New Sprite");
		if( imgObj != null ){
			PNGs.SetSprite(imgObj.GetComponent<SpriteRenderer>(), "hexie_icon_timed_sale" );
		}
	}

	private void OnDestroy()
	{
		m_ImgPortrait = null;
	}

	public delegate void OneParamFunc(float delta);
	public HUDCityStateBar.OneParamFunc CameraMove;
	public bool rightImgPressed = false;
	public bool leftImgPressed = false;

	private void Update()
	{
		// m_StartTime begins at 0, so the first refresh happens once Time.time passes 0.2, and
		// then roughly every 0.2 s after that.
		if( Time.time - m_StartTime > 0.2f )
		{
			m_StartTime = Time.time;
			RefreshUI();
		}
		// CameraMove is called every frame while an arrow is held and must be assigned before a
		// press. The right arrow moves by -1 and the left by +1.
		if( rightImgPressed )
			CameraMove( -1 );
		if( leftImgPressed )
			CameraMove( 1 );
	}
		
		
	public void ModifySystemIcon()
	{
		PNGs.SetImage( m_BtnSystem.GetComponent<Image>(), "summon_btnback" );
	}

	public void LeftCameraImgDisabale()
	{
		m_CameraLeftImg.GetComponent<UguiAutoBlink> ().StopFade (1f);
		// Grey at 120/255 on each channel marks the arrow as being at the end of its travel once
		// the blink has stopped.
		m_CameraLeftImg.color = new Color (120 / 255f, 120 / 255f, 120 / 255f);
	}

	public void RightCameraImgDisabale()
	{
		m_CameraRightImg.GetComponent<UguiAutoBlink> ().StopFade (1f);
		m_CameraRightImg.color = new Color (120 / 255f, 120 / 255f, 120 / 255f);
	}

	public void LeftAndRightCameraImgEnable()
	{
		// Only an arrow whose blink was stopped gets restored, so calling this every move does not
		// restart a fader that is already running.
		if (m_CameraLeftImg.GetComponent<UguiAutoBlink> ().isStop) 
		{
			m_CameraLeftImg.color = new Color (255 / 255f, 255 / 255f, 255 / 255f);
			m_CameraLeftImg.GetComponent<UguiAutoBlink> ().StartFader ();
		}
		if (m_CameraRightImg.GetComponent<UguiAutoBlink> ().isStop) 
		{
			m_CameraRightImg.color = new Color (255 / 255f, 255 / 255f, 255 / 255f);
			m_CameraRightImg.GetComponent<UguiAutoBlink> ().StartFader ();
		}
	}

	public void HideCameraImg()
	{
		m_CameraLeftImg.gameObject.SetActive (false);
		m_CameraRightImg.gameObject.SetActive (false);
	}

	/// <summary>
	/// Each call adds four more listener components. Down and up are handled separately so that
	/// releasing the pointer clears the held flag.
	/// </summary>
	public void AddCameraImgEvent()
	{
		m_CameraRightImg.gameObject.AddComponent<EventTriggerClickListener>().onDown = delegate(GameObject obj)
		{
			rightImgPressed = true;
		};
		m_CameraLeftImg.gameObject.AddComponent<EventTriggerClickListener>().onDown = delegate(GameObject obj)
		{
			leftImgPressed = true;
		};
		m_CameraRightImg.gameObject.AddComponent<EventTriggerClickListener>().onUp = delegate(GameObject obj)
		{
			rightImgPressed = false;
		};
		m_CameraLeftImg.gameObject.AddComponent<EventTriggerClickListener>().onUp = delegate(GameObject obj)
		{
			leftImgPressed = false;
		};
	}
}
