/*
 * Holds one banner's poster name, poster URL, optional attachment and start and expiry flags,
 * built from explicit values, a combined image URL split by SplitImgUrl, or a JSON record. Only
 * the JSON constructor computes the flags, once, against network time, so they never refresh
 * later.
 */
using System;
using UnityEngine;
using LitJson;

public  class  BannerData {
    string m_PosterName;
    string m_PosterUrl;
    //Attachment
    object m_Param;
    bool b_Start;
    bool b_Expired;
    /// <summary>
    /// The URL comes before the name here, the reverse of the order SplitImgUrl yields.
    /// </summary>
    public BannerData(string posterUrl,string posterName,object param=null){
        this.m_PosterUrl = posterUrl;
        this.m_PosterName = posterName;
        m_Param = param;
        b_Start = true;
        b_Expired = false;
    }
    public BannerData( string fullUrl,object param=null){
        // Element 0 becomes the name and element 1 the URL; a shorter array throws.
        string[] strs = Libra.Unity.UI.RichTextManager.SplitImgUrl(fullUrl);
        m_PosterName = strs[0];
        m_PosterUrl = strs[1];
        m_Param = param;
        b_Start = true;
        b_Expired = false;
    }
    public BannerData(JsonData jsonData){
        // The "edate", "sdate" and "url" keys must exist, or reading them throws.
        long edate = (long)jsonData["edate"];
        DateTime dt = TimeUtil.CalTimeByStamp(edate);
        // Both comparisons are strict: a banner whose end time equals network time is not yet
        // expired.
        b_Expired = TimeUtil.GetNetworkTime() > dt;
        long sdate = (long)jsonData["sdate"];
        dt = TimeUtil.CalTimeByStamp(sdate);
        Debug.Log("start time " +dt);
        b_Start = TimeUtil.GetNetworkTime() > dt;
        if( jsonData.Keys.Contains("link")){
            //without a link, param stays unassigned
            m_Param = (string)jsonData["link"];
        }
        string[] strs = Libra.Unity.UI.RichTextManager.SplitImgUrl((string)jsonData["url"]);
       
        m_PosterName = strs[0];
        m_PosterUrl = strs[1];
    }
    public string posterName{
        get{
            return m_PosterName;
        }
    }
    
    public string posterUrl{
        get{
            return m_PosterUrl;
        }   
    }
    
    public object param{
        get{
            return m_Param;
        }
    }
    
    public bool isStart{
        get{
            return b_Start;
        }
    }
    
    
    public bool isExpired{
        get{
            return b_Expired;
        }
    }
}
