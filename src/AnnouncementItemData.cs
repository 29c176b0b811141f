using System;
using LitJson;
using Libra.Unity.UI;

/// <summary>
/// One block of an announcement: its kind, and its text, picture and link.
/// </summary>
public class AnnouncementItemData
{
	public enum ItemType
	{
		ImageTitle,
		Title,
		Subtitle,
		ContentImg,
		Content,
		Link
	}

	public class RichTextData
	{
		public string txtStr = string.Empty;
		public string rawImgUrl = string.Empty;
		public string imgName = string.Empty;
		public string hyperlink = string.Empty;
	}

	public ItemType itemType;
	public RichTextData richTextData = new RichTextData();

	/// <summary>
	/// From {"type":"Title", "text":..., "url": picture address, "link":...}; the absent keys stay empty.
	/// </summary>
	public AnnouncementItemData(JsonData json)
	{
		itemType = (ItemType)Enum.Parse(typeof(ItemType), (string)json["type"]);
		if (json.Keys.Contains("text"))
		{
			richTextData.txtStr = (string)json["text"];
		}
		if (json.Keys.Contains("url"))
		{
			string[] parts = RichTextManager.SplitImgUrl((string)json["url"]);
			richTextData.imgName = parts[0];
			richTextData.rawImgUrl = parts[1];
		}
		if (json.Keys.Contains("link"))
		{
			richTextData.hyperlink = (string)json["link"];
		}
	}
}
