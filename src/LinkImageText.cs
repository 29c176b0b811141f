using System.Text.RegularExpressions;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A text with links written &lt;a href=NAME&gt;label&lt;/a&gt;: a tap on it reports the link's name.
/// </summary>
public class LinkImageText : Text, IPointerClickHandler
{
	public class HrefClickEvent : UnityEvent<string>
	{
	}

	private static readonly Regex s_Href = new Regex("<a href=([^>]+)>");

	public HrefClickEvent onHrefClick = new HrefClickEvent();

	public void OnPointerClick(PointerEventData eventData)
	{
		Match m = s_Href.Match(text);
		if (m.Success)
		{
			onHrefClick.Invoke(m.Groups[1].Value);
		}
	}
}
