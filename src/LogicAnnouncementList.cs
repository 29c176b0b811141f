/*
 * Controls the announcement list window: it asks the server for announcements, refreshes the list
 * when the response arrives, opens a LogicAnnouncement for a tapped entry and stores the
 * never-show toggle, inverted, in UserData. A response with a new refresh time clears the cached
 * announcement images. On destroy it unregisters the receiver, sets IsDisplayed and saves the
 * profile.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Libra.Unity.UI;
using Libra.Unity;
using Libra;

public class LogicAnnouncementList : LIBUnityUIObj<UIAnnouncementList>
{
    /// <summary>
    /// Index to open once the view exists; set through TapAnnouncement before creation, used in
    /// OnCreate and then reset to -1 so it only fires once.
    /// </summary>
    public int preOpenIndex=-1;
	public static bool IsDisplayed=false;
    protected override void OnCreate()
    {
        base.OnCreate();
        SetPrefab("UI/System/UIAnnouncementList", string.Empty);
        UIScript.onTapEsc = Finish;
        UIScript.onTapAnnouncement = (data) =>
        {
            LegendRoot.GetInstance().ActiveObj(new LogicAnnouncement(data));
        };
        UIScript.onSwitchNeverShow = (isOn) =>
        {
            UserData.GetInstance().showAnnouncementWhenLogin = !isOn;
        };
        
		NetworkManager.GetHandler().SendRequest(new SystemAnnouncementRequest());
        NetworkManager.GetHandler().RegisterResponseReceiver(1065, OnMsgResponse);

        if (preOpenIndex!=-1)
        {
            UIScript.PreOpenAnnouncement(preOpenIndex);
            preOpenIndex = -1;
        }
    }

    public void TapAnnouncement(int index)
    {
        preOpenIndex = index;
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();        
        NetworkManager.GetHandler().CancelResponseReceiver(1065, OnMsgResponse);
        IsDisplayed = true;
        UserData.GetInstance().SaveProfile();
    }

    private void OnMsgResponse(LResponse response)
    {
        SystemAnnouncementResponse rep = (SystemAnnouncementResponse)response;

        Debug.Log("anncouncement refreshTime " + rep.refreshTime);
        // A changed refresh time means the cached images are stale: the new time is stored and
        // saved first, then each listed image file is deleted before the list is refreshed.
        if (rep.refreshTime != UserData.GetInstance().lastRefreshAnnouncementTime)
        {
            Debug.Log("get new anncouncement");
            UserData.GetInstance().lastRefreshAnnouncementTime = rep.refreshTime;
            UserData.GetInstance().SaveProfile();
            List<string> imgList= UserData.GetInstance().GetAnnouncementImgList();
            foreach (string img in imgList)
            {
                LIBFile.DeletePersistentFile(img);
            }
        }


        

        UIScript.Refresh();
    }
}
