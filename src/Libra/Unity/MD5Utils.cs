using System.Security.Cryptography;
using System.Text;

namespace Libra.Unity
{
	public static class MD5Utils
	{
		/// <summary>
		/// The MD5 of the text's UTF-8 bytes, in lower-case hex.
		/// </summary>
		public static string MD5(string text)
		{
			byte[] hash = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(text));
			StringBuilder sb = new StringBuilder();
			foreach (byte b in hash)
			{
				sb.Append(b.ToString("x2"));
			}
			return sb.ToString();
		}
	}
}
