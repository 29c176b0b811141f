using Libra.Unity.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The banner carousel over the town or the store, with a "don't show again" switch.
/// </summary>
public class UIBanner : BaseUGUI
{
	public LogicBanner logicBanner;

	public UnityAction<BannerData> onTapBanner = (a) => { };

	[SerializeField]
	private Button m_BtnEsc;
	[SerializeField]
	private Toggle m_TglNeverShow;
	[SerializeField]
	private ComBanner m_ComBanner;

	public UnityAction onTapEsc
	{
		set { m_BtnEsc.onClick.AddListener(value); }
	}

	public UnityAction<bool> onSwitchNeverShow
	{
		set { m_TglNeverShow.onValueChanged.AddListener(value); }
	}

	/// <summary>
	/// The switch starts as the banner type's setting stands.
	/// </summary>
	public void Init()
	{
		UserData user = UserData.GetInstance();
		m_TglNeverShow.isOn = logicBanner.bannerType == BannerType.StoreBanner ? !user.showBannerWhenOpenStore : !user.showBannerWhenLogin;
		m_ComBanner.onTapBanner = (data) => onTapBanner(data);
	}

	public void Refresh()
	{
		m_ComBanner.Refresh(GameData.GetInstance().GetHUDCityBannerDataList());
	}
}
