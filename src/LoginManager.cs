/*
 * Lua-backed component linking the login Lua script to an IFrLoginListener. A launch loads
 * Game/FrLogin/FrLoginUI and calls into it, passing this manager. That lets Lua call
 * OnLaunchOtherPlatform, OnLoginSuccessfully and the device getters, which all forward to
 * m_Listener, so SetListener must come first.
 */
using UnityEngine;
using LuaInterface;
using System.Collections.Generic;
using SimpleFramework;

internal class LoginManager : LuaBehaviour
{
	IFrLoginListener m_Listener;
	/// <summary>
	/// Becomes true on the first successful launch, after which every launch method does nothing
	/// for this instance. A new instance made by FrLoginHelper.Init starts at false.
	/// </summary>
	bool m_IsLaunch = false;
	// Use this for initialization
	protected void Awake () {
		this.gameObject.name = "FrLoginUI";
    }
	
    // Use this for initialization
    protected void Start () 
    {
        
    }

	protected void OnDestroy() {
	}

    public void SetLoginUI()
    {
        // Loads the script only when not yet launched and initialized. It neither sets m_IsLaunch
        // nor calls a script entry point.
        if (!m_IsLaunch && initialize)
        {   
            LuaManager.DoFile("Game/FrLogin/FrLoginUI");
        }
    }
	public void SetListener(IFrLoginListener listener)
	{
		m_Listener = listener;
	}

	public void NotifyOtherPlatformData(int resultId, string platformName, string param)
	{
		CallMethod("NotifyOtherPlatformData",resultId,platformName,param);
	}
	
	[System.Obsolete("This method has been abandoned api!")]
	public void Launch(bool ignoreIfAccountExist)
	{
		if(!m_IsLaunch&&initialize)
		{
			m_IsLaunch = true;
			LuaManager.DoFile("Game/FrLogin/FrLoginUI");
			CallMethod("LaunchLoginSystem",this,ignoreIfAccountExist);
		}
	}
	
	public void LaunchOtherPlatform(bool ignoreIfAccountExist)
	{
        Debug.Log("m_IsLaunch" + "  " + "initialize" + m_IsLaunch + "," + initialize);
		// While initialize is false the call does nothing and m_IsLaunch stays false, so a later
		// call can still launch.
		if(!m_IsLaunch&&initialize)
		{
			m_IsLaunch = true;
			LuaManager.DoFile("Game/FrLogin/FrLoginUI");
			CallMethod("LaunchOtherPlatform",this,ignoreIfAccountExist);
            Debug.Log("call lua LaunchOtherPlatform ");
		}
	}

	public void Destroy()
	{
		CallMethod("DestroyLoginSystem");
	}

	public bool IsInitialize()
	{
		return initialize;
	}

	public void OnLaunchOtherPlatform(string platformName)
	{
        m_Listener.OnLaunchOtherPlatform(platformName);
	}
    
    /// <summary>
    /// The table needs at least one string key. A table with only non-string keys converts to a
    /// List and this cast throws, and an empty table gives the listener null.
    /// </summary>
    public void OnLoginSuccessfully (LuaTable table)
    {   
        m_Listener.OnLoginSuccessfully((Dictionary<string,object>)FrConstantAction.TransferTable(table));
    }

    /// <summary>
    /// Used by FrLoginHelper's QuickSDK path, which passes an already-built dictionary.
    /// </summary>
    public void OnLoginSuccessfully (Dictionary<string,object> d)
    {   
        Debug.LogError("OnLoginSuccessfully");
        m_Listener.OnLoginSuccessfully(d);
    }


	public string  GetModel()
	{
		return m_Listener.GetModel();
	}

	public string  GetOSVer()
	{
		return m_Listener.GetOSVer();
	}
	
	public int GetGameId()
	{
		return m_Listener.GetGameId();
	}
	
	public string GetDeviceId()
	{
		return m_Listener.GetDeviceId();
	}
	public string GetOSP()
	{
		return m_Listener.GetOSP();
	}
}
