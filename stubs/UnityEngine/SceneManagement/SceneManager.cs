// Stand-in for the Unity engine: SceneManager. The host's first scene is the one the player builds;
// a scene loads at the end of the frame and is blank: the objects of the last scene are destroyed (but those kept with
// DontDestroyOnLoad) and, while it is loaded, GameObject.Find of a missing name gives a blank object.
// Where a job needs what a scene holds, its plainest description ships as Resources/Scenes/NAME.prefab.json,
// whose root's children become the scene's root objects.
using System.IO;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static Scene s_Active = new Scene("Main");

		public static Scene GetActiveScene()
		{
			return s_Active;
		}

		internal static void Load(string sceneName)
		{
			Host.UnloadScene();
			s_Active = new Scene(sceneName);
			if (File.Exists(Path.Combine(Resources.root, "Scenes", sceneName + ".prefab.json")))
			{
				GameObject scene = (GameObject)AssetFiles.Load(Resources.root, "Scenes/" + sceneName, typeof(GameObject));
				foreach (Transform child in scene.transform.m_Children.ToArray())
				{
					Object.Instantiate(child.gameObject).name = child.gameObject.name;
				}
			}
			Host.BlankSceneLoaded = true;
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			int frame = Time.frameCount;
			bool loaded = false;
			AsyncOperation op = null;
			op = new AsyncOperation(() =>
			{
				if (!loaded && Time.frameCount > frame && op.allowSceneActivation)
				{
					loaded = true;
					Load(sceneName);
				}
				return loaded;
			});
			return op;
		}
	}
}
