using System.Collections.Generic;
using LitJson;

/// <summary>
/// One announcement of the server's list: subject, date, poster and its blocks.
/// </summary>
public class AnnouncementData
{
	public string subject;
	public string releasedate;
	public BannerData banner;
	public List<AnnouncementItemData> announcementItemList = new List<AnnouncementItemData>();

	public AnnouncementData(JsonData json)
	{
		subject = (string)json["subject"];
		releasedate = (string)json["releasedate"];
		banner = new BannerData((string)json["banner"]);
		foreach (JsonData item in json["items"])
		{
			announcementItemList.Add(new AnnouncementItemData(item));
		}
	}

	/// <summary>
	/// The announcements of a JSON array; their picture names join the profile's list of kept
	/// announcement pictures.
	/// </summary>
	public static List<AnnouncementData> CreateList(string jsonText)
	{
		List<AnnouncementData> list = new List<AnnouncementData>();
		List<string> imgList = UserData.GetInstance().GetAnnouncementImgList();
		foreach (JsonData json in JsonMapper.ToObject(jsonText))
		{
			AnnouncementData data = new AnnouncementData(json);
			list.Add(data);
			AddImg(imgList, data.banner.posterName);
			foreach (AnnouncementItemData item in data.announcementItemList)
			{
				AddImg(imgList, item.richTextData.imgName);
			}
		}
		return list;
	}

	private static void AddImg(List<string> imgList, string imgName)
	{
		if (imgName != string.Empty && !imgList.Contains(imgName))
		{
			imgList.Add(imgName);
		}
	}
}
