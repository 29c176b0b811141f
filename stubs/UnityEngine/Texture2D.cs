// Stand-in for the Unity engine: Texture2D; keeps the bytes it is given, decodes nothing.
namespace UnityEngine
{
	public sealed class Texture2D : Texture
	{
		internal byte[] m_Data;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
		{
		}

		public bool LoadImage(byte[] data)
		{
			m_Data = data;
			return data != null && data.Length > 0;
		}

		public byte[] EncodeToPNG()
		{
			return m_Data ?? new byte[0];
		}

		public void Apply()
		{
		}
	}
}
