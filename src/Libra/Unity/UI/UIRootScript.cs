using UnityEngine;

namespace Libra.Unity.UI
{
	/// <summary>
	/// The UI root: the canvas every screen's prefab goes under, kept across scene loads, with the
	/// fade panel, loading tips and tap effect that LegendRoot installs.
	/// </summary>
	public class UIRootScript : MonoBehaviour
	{
		private const int k_DefaultWidth = 1024;
		private const int k_DefaultHeight = 768;

		private static UIRootScript s_Instance;

		private FadePanel m_FadeEffect;
		private LoadingTips m_LoadingTips;
		private int m_ScaleWidth = k_DefaultWidth;
		private int m_ScaleHeight = k_DefaultHeight;

		internal static Transform GetRoot()
		{
			if (s_Instance == null)
			{
				GameObject go = new GameObject("UIRoot");
				go.AddComponent<RectTransform>();
				go.AddComponent<Canvas>();
				DontDestroyOnLoad(go);
				s_Instance = go.AddComponent<UIRootScript>();
			}
			return s_Instance.transform;
		}

		/// <summary>
		/// The instance is named like the prefab, so SearchUI and Find find it by that name.
		/// </summary>
		public static GameObject AddPrefabComponentTo(string path, Transform parent)
		{
			GameObject go = ResourcesLoad.LoadAsset(path);
			go.name = path.Substring(path.LastIndexOf('/') + 1);
			go.transform.SetParent(parent, false);
			return go;
		}

		public static GameObject InstallUIPrefab(string path)
		{
			return AddPrefabComponentTo(path, GetRoot());
		}

		public static void UninstallUIPrefab(GameObject go)
		{
			ResourcesLoad.UnloadAsset(go);
		}

		/// <summary>
		/// Searches the whole UI, hidden parts too.
		/// </summary>
		public static GameObject SearchUI(string name)
		{
			return Search(GetRoot(), name);
		}

		private static GameObject Search(Transform parent, string name)
		{
			for (int i = 0; i < parent.childCount; i++)
			{
				Transform child = parent.GetChild(i);
				if (child.name == name)
				{
					return child.gameObject;
				}
				GameObject found = Search(child, name);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public static void SetFadeEffect(FadePanel fade)
		{
			GetRoot();
			s_Instance.m_FadeEffect = Attach(fade);
		}

		public static void SetupLoadingTips(LoadingTips tips)
		{
			GetRoot();
			s_Instance.m_LoadingTips = Attach(tips);
		}

		public static LoadingTips GetCurrentLoadingTips()
		{
			GetRoot();
			return s_Instance.m_LoadingTips;
		}

		public static void SetupMouseEffect(MonoBehaviour effect)
		{
			effect.transform.SetParent(GetRoot(), false);
		}

		private static T Attach<T>(T part) where T : MonoBehaviour
		{
			part.transform.SetParent(GetRoot(), false);
			part.gameObject.SetActive(false);
			return part;
		}

		/// <summary>
		/// The fade panel and the loading tips cover the screen while a level loads.
		/// </summary>
		internal static void SetLevelLoading(bool loading)
		{
			GetRoot();
			if (s_Instance.m_FadeEffect != null)
			{
				s_Instance.m_FadeEffect.gameObject.SetActive(loading);
			}
			if (s_Instance.m_LoadingTips != null)
			{
				s_Instance.m_LoadingTips.gameObject.SetActive(loading);
			}
		}

		public static bool IsDefaultScreenScale()
		{
			GetRoot();
			return s_Instance.m_ScaleWidth == k_DefaultWidth && s_Instance.m_ScaleHeight == k_DefaultHeight;
		}

		public static void SetScreenScale(int width, int height)
		{
			GetRoot();
			s_Instance.m_ScaleWidth = width;
			s_Instance.m_ScaleHeight = height;
		}
	}
}
