/*
 * A scene test for the login step on its own. Start builds the globals, waits for Lua, then calls
 * Init and Launch with the default ignoreIfAccountExist of true and this as listener.
 * OnLoginSuccessfully logs the fields and clears the manager, and nothing further is started.
 * OnLaunchOtherPlatform here only logs and never calls NotifyOtherPlatformData.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class FrLoginTest : MonoBehaviour , IFrLoginListener
{
	// Use this for initialization
	IEnumerator Start () {
		SimpleFramework.GlobalGenerator.Build();
        while (!SimpleFramework.GlobalGenerator.IsLuaInitialized()){
        	yield return 0;
        }
        FrLoginHelper.Init();
		FrLoginHelper.Launch(this);
	}

	/// <summary>
	/// Each key is read with the indexer, so the reported dictionary must contain all of them,
	/// including "serversId", or a KeyNotFoundException is thrown.
	/// </summary>
	public void OnLoginSuccessfully (Dictionary<string,object> dic)
	{
		Debug.Log("============== name " + dic["name"]);
		Debug.Log("============== signature " + dic["signature"]);
		Debug.Log("============== token " + dic["token"]);
		Debug.Log("============== otherId " + dic["otherId"]);
		Debug.Log("============== deviceId " + dic["deviceId"]);
		Debug.Log("============== id " + dic["id"]);
		Debug.Log("============== email " + dic["email"]);
		Debug.Log("============== roleInfo " + dic["roleInfo"]);
		Debug.Log("============== serverId " + dic["serverId"]);
		if(dic["serversId"]!=null)
		{
			List<object> tmp = (List<object>) dic["serversId"];   
		    foreach (object item in tmp)
		    {   
		        Debug.Log("================ serverid " + item);
		    }  
		}
		
		if(dic["roleInfo"]!=null)
		{
			List<object> tmp2 = (List<object>) dic["roleInfo"];   
		    foreach (object item in tmp2)
		    {   
		    	Dictionary<string,object> tmpDic = (Dictionary<string,object>) item;
		        Debug.Log("================ content " + tmpDic["content"] + " serverid " + tmpDic["serverid"] + " " + tmpDic["serverid"].GetType());
		    } 
		}

		// After Clear the static manager is null, so another login here would need
		// FrLoginHelper.Init first.
		FrLoginHelper.Clear ();		
		
	}

	#region ILoginListener implementation

	public int GetGameId ()
	{
		return 1001;
	}

	public string GetModel ()
	{
		return "TestModel";
	}

	public string GetOSVer ()
	{
		return SimpleFramework.AppConst.OSVer;
	}

	public string GetDeviceId ()
	{
		// Appends a fixed suffix to the app device id, so this test logs in under a different
		// device id than FrCompleteLoginTest.
		return SimpleFramework.AppConst.DeviceId + "216sg52sd";
	}

	public string GetOSP()
	{
		return SimpleFramework.AppConst.OSP;
	}

	public void OnLaunchOtherPlatform (string platformName)
	{
		Debug.Log("Launch platform " + platformName);
	}

	#endregion
}
