using UnityEngine.UI;

namespace Libra.Unity.UI
{
	/// <summary>
	/// A text that shows its markup (colours, sizes) as rich text.
	/// </summary>
	public class RichText : Text
	{
		public void SetRichText(string richText)
		{
			supportRichText = true;
			text = richText;
		}
	}
}
