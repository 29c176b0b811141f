// Stand-in for the Unity engine: Texture2D; decodes nothing.
namespace UnityEngine
{
	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}

		public bool LoadImage(byte[] data)
		{
			return data != null && data.Length > 0;
		}
	}
}
