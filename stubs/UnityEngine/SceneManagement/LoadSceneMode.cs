// Stand-in for the Unity engine: LoadSceneMode.
namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}
}
