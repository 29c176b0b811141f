/*
 * Controls the banner pop-up for two contexts chosen by bannerType. The type decides which
 * UserData flag the never-show toggle writes, and whether tapping a banner closes the view before
 * its param, cast to string, goes to HyperLinkProcessor. IsDisplayed becomes true once the view is
 * destroyed.
 */
using UnityEngine;
public enum BannerType
{
    LoginBanner,
    StoreBanner
}
public class LogicBanner : Libra.Unity.UI.LIBUnityUIObj<UIBanner>
{
    public BannerType bannerType;
    public static bool IsDisplayed = false;
    protected override void OnCreate()
    {
        base.OnCreate();
        SetPrefab("UI/System/UIBanner", string.Empty);
        UIScript.onTapEsc = Finish;
        // The view gets its reference back to this controller before Init runs.
        UIScript.logicBanner = this;
        UIScript.Init();
        UIScript.onTapBanner = (bannerData) =>
        {
            if(bannerType == BannerType.StoreBanner)
                Finish();
            HyperLinkProcessor.Process((string)bannerData.param);
        };
        UIScript.onSwitchNeverShow = (isOn) =>
        {
            if (bannerType == BannerType.LoginBanner)
            {
                UserData.GetInstance().showBannerWhenLogin = !isOn;
            }
            else if(bannerType == BannerType.StoreBanner)
            {
                UserData.GetInstance().showBannerWhenOpenStore = !isOn;
            }
        };
        UIScript.Refresh();
    }

    public void Close()
    {
        Finish();
    }

    protected override bool GetPop()
    {
        return true;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        IsDisplayed = true;
    }
}
