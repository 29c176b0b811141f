using System.Collections;
using Libra;
using Libra.Unity;
using Libra.Unity.UI;
using UnityEngine;

/// <summary>
/// A scene controller: loads its level, then prepares its resources and starts the level.
/// </summary>
public class ComLevelObj : LIBObj
{
	/// <summary>
	/// Set by a level once the resources of its scene are ready.
	/// </summary>
	protected bool isPreloadResource;

	protected void LoadLevelByAssetbundle(string levelName)
	{
		UIRootScript.SetLevelLoading(true);
		Root.StartCoroutine(LoadLevel(levelName));
	}

	/// <summary>
	/// A controller closed while its level loads gets neither call.
	/// </summary>
	private IEnumerator LoadLevel(string levelName)
	{
		yield return ResourcesLoad.LoadSceneAsync(levelName);
		UIRootScript.SetLevelLoading(false);
		if (!IsCreate())
		{
			yield break;
		}
		OnPreloadResource();
		OnLevelLoadFinish();
	}

	protected virtual void OnPreloadResource()
	{
	}

	protected virtual void OnLevelLoadFinish()
	{
	}

	protected static Object Instantiate(Object original)
	{
		return Object.Instantiate(original);
	}
}
