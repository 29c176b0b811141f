/*
 * Keeps reusable GameObject instances keyed by prefab name, and each key holds a DualList of
 * instances in use and instances parked. A reverse map from instance to DualList lets the
 * deallocate methods find the right lists from the object alone. New creates the singleton and
 * Begin builds the dictionary and the folder, so both must run before any allocation. The folder
 * sits at y = -1000, survives scene loads and parents returned instances.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleFramework;
/// <summary>
/// SetInUse moves an instance between these two lists.
/// </summary>
public class DualList
{
	public List<GameObject> AcitveList = new List<GameObject>();
	public List<GameObject> InactiveList = new List<GameObject>();
}
public class ObjectPool
{
	private Dictionary<string, DualList> mPool ; // 对象池的HashMap
	private GameObject mFolder;      //保存对象池对象的容器
	
	
	private static ObjectPool mInstance ;   //类的静态对象实例
	/// <summary>
	/// Maps each pooled instance to its prefab's DualList. An object missing here makes SetInUse
	/// throw KeyNotFoundException, so only objects created by this pool can be returned.
	/// </summary>
	private Dictionary<GameObject, DualList> mGameObjectToDualList = 
		new Dictionary<GameObject, DualList>();
	
	
	private static Vector3 sInactivePosition = new Vector3(0.0f, -1000.0f, 0.0f); 
	
	//创建ObjectPool类的静态实例
	public static void New()
	{
		if (mInstance == null)
		{
			mInstance = new ObjectPool();
		}
	}
	public void Begin()
	{
		if (mFolder == null)
		{
			mPool = new Dictionary<string, DualList>();
			mFolder = new GameObject("Pool");
			mFolder.transform.position = sInactivePosition;
			Object.DontDestroyOnLoad(mFolder);
		}
	}
	public static ObjectPool GetInstance()
	{
		return mInstance;
	}
    public bool IsEnable()
    {
        return mFolder!=null;
    }

	/// <summary>
	/// Removes the object from one list and adds it to the other, skipping the add if it is already
	/// there, so repeated calls do not duplicate entries.
	/// </summary>
	private void SetInUse(GameObject go, bool isUsing)
	{
		if (isUsing)
		{
			mGameObjectToDualList[go].InactiveList.Remove(go);
			if (!mGameObjectToDualList[go].AcitveList.Contains(go))
			{
				mGameObjectToDualList[go].AcitveList.Add(go);
			}
		}
		else
		{
			mGameObjectToDualList[go].AcitveList.Remove(go);
			if (!mGameObjectToDualList[go].InactiveList.Contains(go))
			{
				mGameObjectToDualList[go].InactiveList.Add(go);
			}
		}
	}
	//prefab指的是Prefab的名称 
	public GameObject PreAllocate(string prefab)
	{
		// Only the first call for a prefab creates anything. Once the name has an entry, even one
		// made by Allocate, this returns null.
		if (mPool.ContainsKey(prefab))
		{
			return null;
		}
		if (!Util3D.PrefabExist(prefab))
		{
            Debug.LogWarning("Could not find " + prefab );
			return null;
		}

		mPool.Add(prefab, new DualList());
		GameObject go = Util3D.CreatePrefabGameObject(prefab, sInactivePosition, Quaternion.identity);
		go.SetActive(false);
		mPool[prefab].InactiveList.Add(go);
		mGameObjectToDualList[go] = mPool[prefab];
		go.transform.parent = mFolder.transform;
		go.transform.localPosition = Vector3.zero;
		// AutoDestroyScript is disabled on every instance the pool creates, here and in
		// InitObject.
		AutoDestroyScript autoDesScript = go.GetComponent<AutoDestroyScript>();
		if (autoDesScript != null)
		{
			autoDesScript.enabled = false;
		}
		return go;
	}
	
	//other objects would call this function to get one game object from the pool
	public GameObject Allocate(string prefab )
	{
		// Reuses the first parked instance. Otherwise a new one is created and recorded straight
		// into the active list. The entry is added before the prefab check, so a missing prefab
		// still leaves an empty entry.
		if (mPool.ContainsKey(prefab))
		{
			 List<GameObject>  inactiveList = mPool[prefab].InactiveList;
			//if there is one object free, then we get it
			if (inactiveList.Count > 0)
			{
				
				GameObject go = inactiveList[0];
				go.SetActive(true);
				SetInUse(go, true);
				return go;
			}
		}
		else
		{
			mPool.Add(prefab, new DualList());
		}
		if (!Util3D.PrefabExist(prefab))
		{
            Debug.LogWarning("Could not find " + prefab);
			return null;
		}
		GameObject gameobject =Util3D.CreatePrefabGameObject(prefab);
		InitObject(prefab, gameobject);
		return gameobject ;
	}
	
	//other objects would call this function to get one game object from the pool
	public GameObject Allocate(string prefab, Vector3 position, Quaternion rotation)
	{
		if (mPool.ContainsKey(prefab))
		{
             List<GameObject> inactiveList = mPool[prefab].InactiveList;
			//if there is one object free, then we get it
			if (inactiveList.Count > 0)
			{
				
				GameObject go = inactiveList[0];
				go.transform.position = position;
				go.transform.rotation = rotation;
				go.SetActive(true);
				SetInUse(go, true);
				return go;
			}
		}
		else
		{
			mPool.Add(prefab, new DualList());
		}
		if (!Util3D.PrefabExist(prefab))
		{
			Debug.LogWarning("Could not find " + prefab);
			return null;
		}
		
		GameObject gameobject = Util3D.CreatePrefabGameObject(prefab,position,rotation);
		
		InitObject(prefab, gameobject);
		
		return gameobject;
	}
	/// <summary>
	/// Shared tail of both Allocate overloads: activates the new instance, puts it under the folder
	/// and registers it as in use.
	/// </summary>
	private void InitObject(string prefab, GameObject gameobject)
	{
		gameobject.SetActive(true);
		gameobject.transform.parent = mFolder.transform;
		mPool[prefab].AcitveList.Add(gameobject);
		mGameObjectToDualList[gameobject] = mPool[prefab];
		if (gameobject != null)
		{
			AutoDestroyScript autoDestroyScript = gameobject.GetComponent<AutoDestroyScript>();
			if (autoDestroyScript != null)
			{
				autoDestroyScript.enabled = false;
			}
			
		}
	}
	//other objects would call this function to deallocate one game object and get it back to the pool 
	public void Deallocate(GameObject go)
	{
		if (go != null)
		{
			// Reparenting under the folder detaches the object from whatever the caller attached
			// it to.
			go.transform.parent = mFolder.transform;
			go.SetActive(false);
			SetInUse(go, false);
		}
	}
	public void Deallocate(string name)
	{
        // Destroys every instance of this prefab, in use or not, and removes the entry, so the
        // next Allocate starts a fresh entry.
        if (mPool.ContainsKey(name))
        {
            foreach (GameObject go in mPool[name].AcitveList)
            {
                mGameObjectToDualList.Remove(go);
                Object.Destroy(go);
            }
            foreach (GameObject go in mPool[name].InactiveList)
            {
                mGameObjectToDualList.Remove(go);
                Object.Destroy(go);
            }
            mPool.Remove(name);
        }
		
	}
	/// <summary>
	/// 清理池子中存储的不删除的资源路径
	/// </summary>
    public void DontDestoryBundle()
	{
        // Rebuilds the asset bundle keep-list from the names of the folder's direct children with
        // "(Clone)" removed. The list is untouched when packaging is off.
        if (AppConst.UsePackaging)
        {
            Libra.Unity.AssetBundleUtil.doNotDestroyAbList.ClearPathList();
        }
		for (int childIndex = 0; childIndex < mFolder.transform.childCount; childIndex++)
		{
			Transform child = mFolder.transform.GetChild(childIndex);
            if (AppConst.UsePackaging)
            {
                Libra.Unity.AssetBundleUtil.doNotDestroyAbList.AddDoNot(child.name.Replace("(Clone)", ""));
            }
            
		}
	}
	
	public void VFXDeallocate(GameObject go)
	{
		if (go != null)
		{
			go.transform.parent = mFolder.transform;
			// This local offset puts the effect a further 1000 units below the folder, which
			// already sits at y = -1000.
			go.transform.localPosition = new Vector3(0.0f, -1000.0f, 0.0f);
			go.SetActive(false);
			SetInUse(go, false);
			
			RenderQueueScript renderQueue = go.GetComponent<RenderQueueScript>();
			if (renderQueue != null)
			{
				renderQueue.Reset();
			}
		}
	}
	//Release all the members when this class is destroy
	public void ReleaseAll()
	{
		
		// Destroys every pooled instance and empties both maps. The folder stays, so IsEnable
		// still returns true and allocation works without calling Begin again.
		foreach (DualList item in mPool.Values)
		{
			foreach (GameObject go in item.AcitveList)
			{
				Object.Destroy(go);
			}
			foreach (GameObject go in item.InactiveList)
			{
				Object.Destroy(go);
			}
		}
		mPool.Clear();
		mGameObjectToDualList.Clear();
        if (AppConst.UsePackaging)
        {
            Libra.Unity.AssetBundleUtil.doNotDestroyAbList.ClearPathList();
        }
	}
	public int GetTotalNum()
	{
		int total = 0;
		foreach (DualList item in mPool.Values)
		{
			// Counts both lists, so the total includes instances currently in use.
			total = total + item.AcitveList.Count + item.InactiveList.Count;
		}
		return total;
	}
	public int GetActiveItemNum(GameObject go)
	{
		int num = 0;
		// Looks up the entry by the instance's name and returns 0 when none matches.
		if (mPool.ContainsKey(go.name))
		{
			num += mPool[go.name].AcitveList.Count;
		}
		
		return num;
	}
	/// <summary>
	/// 得到复制出的物体
	/// </summary>
	/// <param name="name"></param>
	/// <returns></returns>
	public int GetActiveNum(string name)
	{
		if (!mPool.ContainsKey(name))
			return 0;

		DualList inactiveList = mPool[name];
		return inactiveList.AcitveList.Count;
	}
	/// <summary>
	///  控制预设是否加载
	/// </summary>
	/// <param name="enable"></param>
	public void DrawPool(bool enable)
	{
        foreach (DualList item in mPool.Values)
        {
            // Toggles only parked instances and leaves the lists unchanged, so enabling them does
            // not mark them as in use.
            foreach (GameObject go in item.InactiveList)
            {
                go.SetActive(enable);
            }
        }
        #region modify for MAC
        if (enable)
        {
            Shader.WarmupAllShaders();
        }
        #endregion
	}
}
