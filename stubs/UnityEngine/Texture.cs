// Stand-in for the Unity engine: Texture asset (nothing is drawn).
namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; }

		public virtual int height { get; set; }

		public FilterMode filterMode;

		public TextureWrapMode wrapMode;
	}
}
