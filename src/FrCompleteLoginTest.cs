/*
 * Runs a full login followed by server selection in a scene and logs what comes back. Start runs a
 * coroutine that builds the globals and waits for Lua. It then creates the login manager and
 * launches it with this object as listener. The login script calls back OnLaunchOtherPlatform,
 * which hands fixed account data back, and later OnLoginSuccessfully, which logs the account,
 * tears the login manager down and starts the server list with the account id. Choosing a region
 * ends in OnDecideServerRegion, which clears the server list and uploads role info. OnBackToLogin
 * clears the list and launches login again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class FrCompleteLoginTest : MonoBehaviour, IFrLoginListener, ISelectServerRegionHandler
{

	void Start()
	{
		StartCoroutine(StartLogin(true));
	}

	/// <summary>
	/// Lua must be initialized before FrLoginHelper.Init and Launch, because both load and call Lua
	/// scripts. The flag is passed on as ignoreIfAccountExist.
	/// </summary>
	IEnumerator StartLogin(bool ingoreIfAccountExist)
	{
		SimpleFramework.GlobalGenerator.Build();
        while (!SimpleFramework.GlobalGenerator.IsLuaInitialized()){
        	yield return 0;
        }
        FrLoginHelper.Init();
		FrLoginHelper.Launch (this, ingoreIfAccountExist);
	}

	
	/// <summary>
	/// Builds the reply payload. It is JSON with the gcid and the MD5 of the gcid plus a fixed
	/// suffix, encoded as UTF-8 bytes and then Base64. It is returned with result id 0 under the
	/// same platform name.
	/// </summary>
	public void OnLaunchOtherPlatform(string platformName)
	{
		Debug.Log("Launch platform " + platformName);
		string gcid = "111111111111111";
		string gcidMergeSuffix = gcid + "@1234)((";
        string md5 = Libra.Unity.MD5Utils.MD5(gcidMergeSuffix);
        string docStr = "{\"gcid\":\"" + gcid + "\", \"md5\":\"" + md5 + "\"}";
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes( docStr );
		FrLoginHelper.NotifyOtherPlatformData (0, platformName, System.Convert.ToBase64String(bytes));
	}

	/// <summary>
	/// Every key here is read with the indexer, so each one must be present or a
	/// KeyNotFoundException is thrown. dic["id"] must hold a string for the cast when the server
	/// list starts.
	/// </summary>
	public void OnLoginSuccessfully (Dictionary<string,object> dic)
	{
		Debug.Log("xxxxxxxxxxxxxxxxxxxx " + FrConstantAction.GetServerAddress());
		Debug.Log("============== name " + dic["name"]);
		Debug.Log("============== signature " + dic["signature"]);
		Debug.Log("============== token " + dic["token"]);
		Debug.Log("============== otherId " + dic["otherId"]);
		Debug.Log("============== deviceId " + dic["deviceId"]);
		Debug.Log("============== id " + dic["id"]);
		Debug.Log("============== email " + dic["email"]);
		Debug.Log("============== roleInfo " + dic["roleInfo"]);
		Debug.Log("============== serverId " + dic["serverId"]);
		Debug.Log("============== json " + dic["accountJson"]);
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
			// roleInfo entries are dictionaries with "content" and "serverid" keys, matching what
			// FrLoginHelper builds on its QuickSDK path.
			List<object> tmp2 = (List<object>) dic["roleInfo"];   
		    foreach (object item in tmp2)
		    {   
		    	Dictionary<string,object> tmpDic = (Dictionary<string,object>) item;
		        Debug.Log("================ content " + tmpDic["content"] + " serverid " + tmpDic["serverid"] + " " + tmpDic["serverid"].GetType());
		    } 
		}

		// Clear runs before the server list starts. It destroys the login manager's object and
		// nulls the static reference, so any later login needs FrLoginHelper.Init again.
		FrLoginHelper.Clear ();		
		StartCoroutine(StartServerList((string)dic["id"]));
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
		return SimpleFramework.AppConst.DeviceId ;
	}

	public string GetOSP()
	{
		return SimpleFramework.AppConst.OSP;
	}
	#endregion
	

	/// <summary>
	/// Polls once per frame until the server-list manager reports it is initialized. Only then does
	/// it launch with version "1.00", the game id as a string, the account id and the device id.
	/// This object receives the region callbacks.
	/// </summary>
	IEnumerator StartServerList(string uid)
	{
		Debug.Log("StartServerList");
		FrServerListHelper.Init();
		while (!FrServerListHelper.IsInitialize())
		{
			yield return 0;
		}
		FrServerListHelper.Launch("1.00",GetGameId().ToString(),uid,SimpleFramework.AppConst.DeviceId,this);
	}

	#region ISelectServerRegionHandler implementation

	public void OnDecideServerRegion (Dictionary<string,object> dic)
	{
		Debug.Log("serverId " + dic["serverId"]);
		Debug.Log("gameAddress " + dic["gameAddress"]);
		Debug.Log("battleAddress " + dic["battleAddress"]);
		Debug.Log("assetsAddress " + dic["assetsAddress"]);
		Debug.Log("chatAddress " + dic["chatAddress"]);
		Debug.Log("iapAddress " + dic["iapAddress"]);
		FrServerListHelper.Clear();
		// The (int) unbox works because TransferTable turns whole-number doubles under string keys
		// into int. For example, 3.0 from Lua arrives as a boxed 3.
		FrConstantAction.UpdateRoleInfo(ConstantData.GameID.ToString(),"86861",(int)dic["serverId"],"asbsdd");
	}

	public void OnSelectedServerMaintenance (string maintenanceDuration)
	{
		Debug.Log("服务器维护 " + maintenanceDuration);
	}

	/// <summary>
	/// Login is relaunched with ignoreIfAccountExist set to false.
	/// </summary>
	public void OnBackToLogin() {
		FrServerListHelper.Clear ();
		StartCoroutine(StartLogin(false));
	}

	#endregion
}
