using System.Collections.Generic;
using UnityEngine;

namespace Libra.Unity.UI
{
	/// <summary>
	/// Opens, closes, hides and resumes the UI prefabs under the UI root, and counts those open.
	/// </summary>
	public static class UIRootPlayerScript
	{
		private static readonly List<GameObject> s_Opened = new List<GameObject>();

		public static GameObject PlayOpenUI(string path)
		{
			GameObject go = UIRootScript.InstallUIPrefab(path);
			s_Opened.Add(go);
			return go;
		}

		public static void PlayCloseUI(GameObject go)
		{
			s_Opened.Remove(go);
			UIRootScript.UninstallUIPrefab(go);
		}

		public static void PlayHideUI(GameObject go)
		{
			go.SetActive(false);
		}

		public static void PlayResumeUIFromHide(GameObject go)
		{
			go.SetActive(true);
		}

		public static int GetCurrentPrefabListCount()
		{
			s_Opened.RemoveAll(go => go == null);
			return s_Opened.Count;
		}
	}
}
