// Stand-in for the Unity engine: a scene, by name (every loaded scene is blank: no scene ships).
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal Scene(string name)
		{
			this.name = name;
		}

		public string name { get; private set; }
	}
}
