/*
 * Decodes a JSON reply into a numeric code and an info string, keeping 0 and an empty string when
 * a key is absent, so a missing code reads the same as PlatformErrorCode.SUCC.
 */
using LitJson;

public class FrResult
{
    private int code;
    private string info = string.Empty;

    public int getCode()
    {
        return code;
    }

    public void setCode(int code)
    {
        this.code = code;
    }

    public string getInfo()
    {
        return info;
    }

    public void setInfo(string info)
    {
        this.info = info;
    }

    public static FrResult Decode(string json)
    {
        FrResult ret = new FrResult();
        JsonData jsonData = JsonMapper.ToObject(json);
        if (jsonData.ContainsKey("code"))
        {
            ret.code = (int)jsonData["code"];
        }
        if (jsonData.ContainsKey("info"))
        {
            ret.info = (string)jsonData["info"];
        }
        return ret;
    }
}
