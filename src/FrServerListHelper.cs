/*
 * Static holder for a single ServerListManager. Init creates it on a new GameObject, building the
 * globals if needed. Launch and IsInitialize forward to it. Clear asks Lua to destroy the list,
 * destroys the object and nulls the reference, so Init must come first and must run again after
 * Clear.
 */
using UnityEngine;

public class FrServerListHelper {
	
	static ServerListManager k_ServerListManager;
	public static void Init() {
		if(!SimpleFramework.GlobalGenerator.IsBuild())
		{
			SimpleFramework.GlobalGenerator.Build();
		}
		GameObject gameobj = new GameObject();
		k_ServerListManager = gameobj.AddComponent<ServerListManager>();
	}
	
	public static void Launch(string version ,string gameid, string uid, string deviceId, ISelectServerRegionHandler handler)
	{
		k_ServerListManager.Launch(version,gameid,uid,deviceId,handler);
	}

	public static bool IsInitialize()
	{
		return k_ServerListManager.IsInitialize();
	}
	
	public static void Clear()
	{
		k_ServerListManager.Destroy();
		GameObject.Destroy(k_ServerListManager.gameObject);
		k_ServerListManager = null;
	}
}
