// Stand-in for the Unity engine: RenderTexture (nothing is drawn).
namespace UnityEngine
{
	public class RenderTexture : Texture
	{
		public int depth;

		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
			this.depth = depth;
		}

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth)
		{
			this.format = format;
		}

		public RenderTextureFormat format;

		public bool Create()
		{
			return true;
		}

		public void Release()
		{
		}

		public bool IsCreated()
		{
			return true;
		}

		public static RenderTexture active { get; set; }
	}
}
