/*
 * Loads prefab objects and checks for them by path through ResourcesLoad. The overloads that take
 * a bundle pass on only the path, and one overload also places the loaded object at a given
 * position and rotation.
 */
using Libra.Unity;
using UnityEngine;

/// <summary>
/// Makes scene objects from prefabs through the game's resource loader.
/// </summary>
public static class Util3D
{
	public static GameObject CreatePrefabGameObject(string path)
	{
		return ResourcesLoad.LoadAsset(path);
	}

	public static GameObject CreatePrefabGameObject(string path, string bundle)
	{
		return ResourcesLoad.LoadAsset(path);
	}

	public static GameObject CreatePrefabGameObject(string path, Vector3 position, Quaternion rotation)
	{
		GameObject go = ResourcesLoad.LoadAsset(path);
		// A null load skips the placement and returns null.
		if (go != null)
		{
			go.transform.position = position;
			go.transform.rotation = rotation;
		}
		return go;
	}

	public static bool PrefabExist(string path)
	{
		return ResourcesLoad.LoadAssetWithoutInstance<GameObject>(path) != null;
	}

	public static bool PrefabExist(string path, string bundle)
	{
		return PrefabExist(path);
	}
}
