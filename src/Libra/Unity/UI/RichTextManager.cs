namespace Libra.Unity.UI
{
	public class RichTextManager
	{
		/// <summary>
		/// Splits an image address into { file name, folder address with its trailing '/' }.
		/// </summary>
		public static string[] SplitImgUrl(string url)
		{
			int slash = url.LastIndexOf('/') + 1;
			return new string[] { url.Substring(slash), url.Substring(0, slash) };
		}
	}
}
