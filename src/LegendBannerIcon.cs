/*
 * Adapts announcement and banner records to the icon layout: each icon keeps its record in obj,
 * CreateViewList wraps every entry in list order, and OnView pushes the record into the cell
 * component, cast to ComAnnouncementItem or ComBannerView.
 */
using UnityEngine;
using Libra.Unity.UI;
using System.Collections.Generic;
public class LegendAnouncementIcon : LegendBaseIcon
{
    public LegendAnouncementIcon(AnnouncementData announcementData)
    {
        obj = announcementData;
    }

    public override void OnView()
    {
        ComAnnouncementItem comBorad = (ComAnnouncementItem)comIcon;
        // Content is pushed only when obj really holds AnnouncementData.
        if (obj is AnnouncementData)
        {
            comBorad.SetContent((AnnouncementData)obj);
        }
    }

    public static List<IconView> CreateViewList(List<AnnouncementData> list)
    {
        List<IconView> ret = new List<IconView>();
        foreach (AnnouncementData obj in list)
        {
            ret.Add(new LegendAnouncementIcon(obj));
        }
        return ret;
    }
}

public class LegendBannerIcon : LegendBaseIcon
{
    public LegendBannerIcon(BannerData bannerData)
    {
        obj = bannerData;
    }

    public override void OnView()
    {
        // Unlike the announcement icon there is no type check here: comIcon must be a
        // ComBannerView and obj a BannerData.
        ComBannerView comBorad = (ComBannerView)comIcon;
        comBorad.SetContent((BannerData)obj);
    }

    public static List<IconView> CreateViewList(List<BannerData> list)
    {
        List<IconView> ret = new List<IconView>();
        foreach (BannerData obj in list)
        {
            ret.Add(new LegendBannerIcon(obj));
        }
        return ret;
    }
}
