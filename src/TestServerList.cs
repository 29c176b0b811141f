/*
 * A scene test for server selection on its own. It waits for Lua, then initializes and launches
 * the list with fixed version, game id, uid and device id. Choosing a region logs the addresses,
 * clears the list and uploads role info, while maintenance and back-to-login only log.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class TestServerList : MonoBehaviour , ISelectServerRegionHandler{

	// Use this for initialization
	IEnumerator Start () {
		SimpleFramework.GlobalGenerator.Build();
        while (!SimpleFramework.GlobalGenerator.IsLuaInitialized()){
        	yield return 0;
        }
		FrServerListHelper.Init();		
		FrServerListHelper.Launch("100","1001","86861",SimpleFramework.AppConst.DeviceId,this);
	}

	public void OnDecideServerRegion (Dictionary<string,object> dic)
	{
		Debug.Log("serverId " + dic["serverId"]);
		Debug.Log("gameAddress " + dic["gameAddress"]);
		Debug.Log("battleAddress " + dic["battleAddress"]);
		Debug.Log("assetsAddress " + dic["assetsAddress"]);
		Debug.Log("chatAddress " + dic["chatAddress"]);
		Debug.Log("iapAddress " + dic["iapAddress"]);
		FrServerListHelper.Clear();
		
		// The (int) unbox relies on TransferTable's whole-number conversion: a serverId of 2.0
		// arrives as int 2, while a fractional value would stay a double and the cast would throw
		// an InvalidCastException.
		FrConstantAction.UpdateRoleInfo(ConstantData.GameID.ToString(),"86861",(int)dic["serverId"],"asbsdd");
	}

	public void OnSelectedServerMaintenance (string maintenanceDuration)
	{
		Debug.Log("服务器维护 " + maintenanceDuration);
	}

	public void OnBackToLogin() {
		Debug.Log("返回登陆");
	}
}
