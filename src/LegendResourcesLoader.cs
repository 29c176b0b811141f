using System;
using Libra.Unity;
using SimpleFramework;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's loader: with packaging on, prefabs and scenes come from the downloaded asset bundles
/// (one a path, under the persistent data path), the login scene and anything not bundled from the
/// program's own resources.
/// </summary>
public class LegendResourcesLoader : ResourcesLoad.ILoader
{
	private static bool IsBundled(string sceneName)
	{
		return AppConst.UsePackaging && Array.IndexOf(ConstantData.NotUseAssetBundleSceneName, sceneName) < 0;
	}

	private static string BundlePath(string path)
	{
		return Application.persistentDataPath + AppConst.ArtResourceUrl + "assTest/" + path.ToLower();
	}

	public AsyncOperation LoadSceneAsync(string sceneName)
	{
		if (IsBundled(sceneName))
		{
			AssetBundleUtil.LoadBundle(BundlePath(sceneName));
		}
		return SceneManager.LoadSceneAsync(sceneName);
	}

	public void DestroyScene(string sceneName)
	{
		if (IsBundled(sceneName))
		{
			AssetBundleUtil.UnloadBundle(BundlePath(sceneName));
		}
	}

	public T OnLoadPrefab<T>(string path) where T : UnityEngine.Object
	{
		if (AppConst.UsePackaging)
		{
			AssetBundle bundle = AssetBundleUtil.LoadBundle(BundlePath(path));
			if (bundle != null)
			{
				return bundle.LoadAsset<T>(path.Substring(path.LastIndexOf('/') + 1));
			}
		}
		return Resources.Load<T>(path);
	}

	public GameObject OnLoadPrefabGameObject(string path)
	{
		GameObject prefab = OnLoadPrefab<GameObject>(path);
		if (prefab == null)
		{
			Debug.LogError("不存在的Prefab路径 " + path);
			return null;
		}
		return UnityEngine.Object.Instantiate(prefab);
	}

	public void OnUnloadGameObject(GameObject obj)
	{
		UnityEngine.Object.Destroy(obj);
	}
}
