/*
 * Shared helpers hash text with MD5, give local times as epoch milliseconds, sign request
 * parameters, and build a query URL whose request shows a network error dialog on failure. The
 * signing helper depends on the MD5 helper.
 */
using UnityEngine;
using System.Collections.Generic;
using AssetBundles.Game;
using System;
using Common;
using System.Text;
using System.Security.Cryptography;
using System.Linq;

public class Utils
{

    /// <summary>
    /// The 16 hash bytes become 32 lowercase hex characters.
    /// </summary>
    public static string MD5Encrypt(string str)
    {
        byte[] result;
        using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
        {
            result = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                stringBuilder.Append(result[i].ToString("x2"));
            }
            return stringBuilder.ToString().ToLower();
        }
    }
    
    public static long ConvertDateTimeInt(DateTime time)
    {
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
        // There are 10000 ticks per millisecond, so a time one second after the local epoch
        // returns 1000.
        long t = (time.Ticks - startTime.Ticks) / 10000;

        return t;
    }
    public static string sign(Dictionary<String, System.Object> reqMap, String apiKey)
    {
        // Keys are sorted so the signed string does not depend on the order they were inserted in.
        Dictionary<String, System.Object> param = reqMap.OrderBy(p=> p.Key).ToDictionary(o => o.Key, o => o.Value);
        StringBuilder str = new StringBuilder();

        foreach (var p in param)
        {
            // The sign fields themselves and null values are left out of the signed text.
            if ("sign".Equals(p.Key) || "signType".Equals(p.Key))
            {
                continue;
            }
            if (p.Value == null)
            {
                continue;
            }

            // Pairs are joined with no separator. For {b:2, a:1, sign:x} with key K, the text is
            // "a=1b=2K".
            str.Append(p.Key).Append("=").Append(p.Value);
        }
         

        str.Append(apiKey);
         
        // Every "&" is stripped, including any inside values or the key, before hashing.
        String src = str.ToString().Replace("&", string.Empty);
        string _sign = Utils.MD5Encrypt(src).ToLower();
        UCGameSdk.log("signMd5 > " + _sign);
        return _sign;
    }

    public static void MakeWWW(
        string address, 
        Dictionary<string, string> argsDic, 
        Libra.Unity.LIBWWW.WWWDelegate callBack,
        Action<Libra.AlertDialog, byte, int> onClick)
    {

        string URL = address;
        // Values are appended without URL escaping, so {a:1, b:2} gives address?a=1&b=2. A null or
        // empty dictionary leaves the address unchanged.
        if (argsDic != null && argsDic.Count > 0)
        {
            URL += "?";
            bool isFirst = true;
            foreach (var item in argsDic)
            {
                if (isFirst)
                {
                    isFirst = false;
                }
                else
                {
                    URL += "&";
                }
                URL += item.Key + "=" + item.Value;
            }
        }

        // On failure a confirm dialog is shown, and the user's choice goes to onClick.
        Libra.Unity.LIBWWW.MakeWWW(URL, callBack, () =>
        {
            LegendRoot.GetInstance().PopConfirmDialog("网络错误", onClick);
        });
    }


}
