// Stand-in for the Unity engine: SceneManager. The host's first scene is the one the player builds;
// a scene loads at the end of the frame and is blank: the objects of the last scene are destroyed (but those kept with
// DontDestroyOnLoad) and, while it is loaded, GameObject.Find of a missing name gives a blank object.
// Where a job needs what a scene holds, its plainest description ships as Resources/Scenes/NAME.prefab.json,
// whose root's children become the scene's root objects.
using System.IO;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static Scene s_Active = new Scene("Main");

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene()
		{
			return s_Active;
		}

		public static void LoadScene(string sceneName)
		{
			LoadScene(sceneName, LoadSceneMode.Single);
		}

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			Host.s_PendingScene = () => Load(sceneName, mode);
		}

		internal static void Load(string sceneName, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
			{
				Host.UnloadScene();
				s_Active = new Scene(sceneName);
			}
			if (File.Exists(Path.Combine(Resources.root, "Scenes", sceneName + ".prefab.json")))
			{
				GameObject scene = (GameObject)AssetFiles.Load(Resources.root, "Scenes/" + sceneName, typeof(GameObject));
				foreach (Transform child in scene.transform.m_Children.ToArray())
				{
					Object.Instantiate(child.gameObject).name = child.gameObject.name;
				}
			}
			Host.BlankSceneLoaded = true;
			if (sceneLoaded != null)
			{
				sceneLoaded(new Scene(sceneName), mode);
			}
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			return LoadSceneAsync(sceneName, LoadSceneMode.Single);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			int frame = Time.frameCount;
			bool loaded = false;
			AsyncOperation op = null;
			op = new AsyncOperation(() =>
			{
				if (!loaded && Time.frameCount > frame && op.allowSceneActivation)
				{
					loaded = true;
					Load(sceneName, mode);
				}
				return loaded;
			});
			op.m_Progress = 0.9f;
			return op;
		}

		public static AsyncOperation UnloadSceneAsync(string sceneName)
		{
			return new AsyncOperation();
		}
	}
}
