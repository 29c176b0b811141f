/*
 * Routes scene and prefab loading through a swappable ILoader, which defaults to Unity's Resources
 * and SceneManager. The static constructor creates a persistent MemoryRecover object with a
 * ResourcesObsever and installs the default loader. UnloadAsset increments NowMemoryRecoveryCount,
 * and the observer resets it to 0 once it reaches MemoryRecoveryCount.
 */
using System;
using UnityEngine;


namespace Libra.Unity
{
	internal class ResourcesObsever : MonoBehaviour 
	{
		void Awake ()
		{
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
			m_StartTime = Time.time;
		}

		void Update ()
		{
			// Checks at most about every 0.1 seconds of game time rather than every frame.
			if (Time.time - m_StartTime > 0.1f) 
			{
				m_StartTime = Time.time;
				if (ResourcesLoad.MemoryRecoveryCount > 0 && ResourcesLoad.NowMemoryRecoveryCount >= ResourcesLoad.MemoryRecoveryCount) 
				{
					ResourcesLoad.NowMemoryRecoveryCount = 0;
				}
			}

		}

		private float m_StartTime;
	}

    public class ResourcesLoad
    {
		private class DefaultResourceLoader : ILoader
		{

			public AsyncOperation LoadSceneAsync(string levelName)
			{
				return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(levelName);
			}

			/// <summary>
			/// A no-op in the default loader.
			/// </summary>
			public void DestroyScene(string sceneName)
			{
			}

			public T OnLoadPrefab<T>(string path) where T : UnityEngine.Object
			{
				return Resources.Load<T>(path);
			}

            public GameObject OnLoadPrefabGameObject(string path)
            {
				// Logs and returns null for a path with no GameObject; otherwise returns a new
				// instance, not the loaded asset itself.
				GameObject obj = Resources.Load(path) as GameObject;
				if (obj == null)
				{
					UnityEngine.Debug.LogError("不存在的Prefab路径 " + path);
					return null;
				}

				GameObject go = UnityEngine.Object.Instantiate(obj);
				return go;
            }

            public void OnUnloadGameObject(GameObject obj)
            {
				UnityEngine.Object.Destroy(obj);
            }
        }

		public interface ILoader
		{
			AsyncOperation LoadSceneAsync(string sceneName);

			void DestroyScene(string sceneName);

			T OnLoadPrefab<T>(string path) where T : UnityEngine.Object;

            GameObject OnLoadPrefabGameObject(string path);

			void OnUnloadGameObject(GameObject obj);
		}

		public static readonly ILoader DefaultLoader = new DefaultResourceLoader();

		/// <summary>
		/// Unload count at which the observer resets NowMemoryRecoveryCount; a value of 0 or less
		/// disables the reset.
		/// </summary>
		internal static int MemoryRecoveryCount = 6;

		internal static int NowMemoryRecoveryCount = 0;

		static ILoader k_Loader;

        static ResourcesLoad()
        {
			GameObject obj = new UnityEngine.GameObject("MemoryRecover");
			obj.AddComponent<ResourcesObsever>();

			SetLoader(DefaultLoader);
        }

		public static void SetLoader(ILoader loader)
		{
			// Null is ignored, so k_Loader stays set from the static constructor onward.
			if (loader != null) 
			{
				k_Loader = loader;
			}
		}

		public static void SetMemoryRecoveryCount (int count)
		{
			// Clamped to at least 1, so 0 and -5 both become 1.
			MemoryRecoveryCount = Mathf.Max(1, count);
		}
			
		public static AsyncOperation LoadSceneAsync (string sceneName)
		{
			return k_Loader.LoadSceneAsync(sceneName);
		}

		public static void DestroyScene (string sceneName)
		{
			k_Loader.DestroyScene(sceneName);
		}
			
		public static T LoadAssetWithoutInstance<T>(string path) where T : UnityEngine.Object
		{
			return k_Loader.OnLoadPrefab<T>(path);
		}

		public static GameObject LoadAsset(string path)
		{
			GameObject go = null;

			go = LoadGameObject(path);

			return go;
		}

		public static T LoadAsset<T>(string path) where T : UnityEngine.Object
		{
			GameObject go = LoadAsset(path);
			// Instantiates through the current loader, then returns the requested component of the
			// new instance.
			return go.GetComponent<T>();
		}

		public static T LoadAssetByResourceLoad<T>(string path) where T : UnityEngine.Object
		{
			// Bypasses k_Loader and always uses Resources directly.
			GameObject obj = Resources.Load(path) as GameObject;
			GameObject go = UnityEngine.Object.Instantiate(obj);
			return go.GetComponent<T>();
		}

		public static GameObject CloneAsset(GameObject asset)
		{
			GameObject go = UnityEngine.Object.Instantiate(asset);
			// Copies the source's world position, rotation and local scale onto the clone.
			go.transform.position = asset.transform.position;
			go.transform.rotation = asset.transform.rotation;
			go.transform.localScale = asset.transform.localScale;
			return go;
		}

		public static void UnloadAsset(GameObject target)
		{
			if (target != null) 
			{
				k_Loader.OnUnloadGameObject(target);
				// Counted only for non-null targets.
				NowMemoryRecoveryCount++;
			}		
		}

		private static GameObject LoadGameObject(string path)
		{
			return k_Loader.OnLoadPrefabGameObject(path);
		}
    }
}
