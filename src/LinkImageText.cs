using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A text whose links, written &lt;a href=ADDRESS&gt;label&lt;/a&gt;, answer a tap through onHrefClick.
/// Without a layout of the glyphs, a tap on the text is taken for its first link.
/// </summary>
public class LinkImageText : Text, IPointerClickHandler
{
	public class HrefClickEvent : UnityEvent<string>
	{
	}

	private static readonly Regex s_HrefRegex = new Regex(@"<a href=([^>\n\s]+)>(.*?)(</a>)", RegexOptions.Singleline);

	public HrefClickEvent onHrefClick = new HrefClickEvent();

	public List<string> GetHrefs()
	{
		List<string> hrefs = new List<string>();
		foreach (Match match in s_HrefRegex.Matches(text))
		{
			hrefs.Add(match.Groups[1].Value);
		}
		return hrefs;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		List<string> hrefs = GetHrefs();
		if (hrefs.Count > 0)
		{
			onHrefClick.Invoke(hrefs[0]);
		}
	}
}
