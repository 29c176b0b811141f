/*
 * Lua-backed component for the server list. Launch stores the handler, loads
 * Game/FrServerList/UIServerList and calls LaunchServerList with this manager so Lua can call
 * back. OnDecideServerRegion, OnSelectedServerMaintenance and BackToLogin forward to the stored
 * handler, so Launch must run before any of them.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;
using SimpleFramework;
using Libra;

internal class ServerListManager : LuaBehaviour {
	ISelectServerRegionHandler m_SelectServerRegionHandler;
	// Use this for initialization
	protected void Awake () {
		this.gameObject.name = "UIServerList";
    }
    // Use this for initialization
    protected void Start () 
    {
        
    }

	protected void OnDestroy() {
	}

	/// <summary>
	/// Only runs the Lua teardown; FrServerListHelper.Clear destroys the GameObject afterwards.
	/// </summary>
	public void Destroy()
	{
		CallMethod("DestroyServerList");
	}
	
	public void Launch(string version ,string gameid, string uid, string deviceId, ISelectServerRegionHandler handler)
	{
		m_SelectServerRegionHandler = handler;
		LuaManager.DoFile("Game/FrServerList/UIServerList");
		CallMethod("LaunchServerList",version,gameid,uid,deviceId,this);
	}
	public bool IsInitialize()
	{
		return initialize;
	}


	/// <summary>
	/// Same rule as the login path: the table needs a string key, and whole-number values arrive as
	/// int.
	/// </summary>
	public void OnDecideServerRegion (LuaTable table)
	{
		m_SelectServerRegionHandler.OnDecideServerRegion((Dictionary<string,object>)FrConstantAction.TransferTable(table));
	}

	public void OnSelectedServerMaintenance(string duration)
	{
		m_SelectServerRegionHandler.OnSelectedServerMaintenance(duration);
	}
	
	public void BackToLogin()
	{
		m_SelectServerRegionHandler.OnBackToLogin();
	}

    public void OpenUrl()
    {
    }

    public void NeedNewVersion()
    {
        Debug.Log("NeedNewVersionNeedNewVersionNeedNewVersionNeedNewVersion");
        // Text comes from a localization key. The button callback is empty, so pressing it runs
        // nothing further here.
        LegendRoot.GetInstance().PopConfirmDialog( LocalizationManager.GetInstance().GetString("${UI_LOGIN_57}"),delegate(AlertDialog alertDialog, byte whichButton, int dialogId) {
        });
    }
}
