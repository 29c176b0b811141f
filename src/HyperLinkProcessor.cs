using UnityEngine;

/// <summary>
/// Follows a link of an announcement or a banner: a web address opens in the browser.
/// </summary>
public static class HyperLinkProcessor
{
	public static void Process(string url)
	{
		if (!string.IsNullOrEmpty(url) && url.StartsWith("http"))
		{
			Application.OpenURL(url);
		}
	}
}
