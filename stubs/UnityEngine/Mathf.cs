// Stand-in for the Unity engine: UnityEngine.Mathf.
namespace UnityEngine
{
	public static class Mathf
	{
		public static int Min(int a, int b)
		{
			return a < b ? a : b;
		}
	}
}
