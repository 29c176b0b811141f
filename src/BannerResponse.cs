using System.Collections.Generic;
using com.tellaren.legend.net.protocol;
using LitJson;

/// <summary>
/// The banners' refresh time and the banners (a JSON array), kept in GameData; their pictures join
/// the profile's list of kept banner pictures.
/// </summary>
public class BannerResponse : GResponse
{
	public long refreshTime
	{
		get
		{
			return GetLong(1);
		}
	}

	protected override void OnReceive()
	{
		List<BannerData> list = new List<BannerData>();
		List<string> imgList = UserData.GetInstance().GetBannerImgList();
		foreach (JsonData json in JsonMapper.ToObject(GetString(2)))
		{
			BannerData banner = new BannerData(json);
			list.Add(banner);
			if (!imgList.Contains(banner.posterName))
			{
				imgList.Add(banner.posterName);
			}
		}
		GameData.GetInstance().bannerDataList = list;
	}
}
