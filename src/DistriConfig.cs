using UnityEngine;

/// <summary>
/// 腾讯/QQ/微信/MSDK 设置
/// </summary>
public class DistriConfig
{
    /// 
    /// 自定义参数配置
    /// 
    public static string accountId = "";
    public static string accountName = "";
    public static string loginString = "";
    public static string paytoken = "";


    /// <summary>
    /// Static fields shared by the whole process. Every reader sees whatever was assigned last.
    /// </summary>
    public static string pf = "";
    public static string pfkey = "";
    public static string openid = "";
    public static string openkey = "";


    /// <summary>
    /// 从TSDK平台后台获得，建议在平台对应的Android xml文件里设置.
    /// </summary>
    public static string appId = "";
    /// <summary>
    /// 可以从TSDK平台后台获得，也可以自定义，但必须保证和Android Build.xml里定义的platform一致
    /// </summary>
    public static string platform = "";

}
