// Stand-in for the Unity engine: Shader, found by name (nothing is drawn).
namespace UnityEngine
{
	public sealed class Shader : Object
	{
		public static Shader Find(string name)
		{
			Shader s = new Shader();
			s.name = name;
			return s;
		}

		public static void WarmupAllShaders()
		{
		}
	}
}
