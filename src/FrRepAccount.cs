/*
 * Holds the account fields of a platform reply and builds them from JSON in Decode. Each key is
 * copied only when present, so absent keys leave the defaults: zero for numbers, empty strings,
 * null for realId and an empty role list. The roleInfo value is itself a JSON string that is
 * parsed a second time into role entries. FrAccount.SetLoginAccount reads these getters to build
 * an AccountRecord.
 */
using LitJson;
using System.Collections.Generic;

public class FrRepAccount
{
    /// <summary>
    /// One role entry; AccountRecord writes and reads its two properties in the order content,
    /// serverid.
    /// </summary>
    public class RoleInfo
    {
        public string content { get; set; }//string 账户信息，JSON格式。主要是玩家登陆时选择的服务器控制
        public int serverid { get; set; }//int
    };


    private int id;
    private short gameId;
    private int serverId;
    private string deviceId = string.Empty;
    private string name = string.Empty;
    private string email = string.Empty;
    private string otherId = string.Empty;
    private string token = string.Empty;
    private string signature = string.Empty;

    /// <summary>
    /// A public field unlike the rest; Decode fills it, but it is not copied into AccountRecord.
    /// </summary>
    public string loginString = string.Empty;

    private string pwd = string.Empty;
    /// <summary>
    /// Stays null, not empty, when the JSON has no realId key.
    /// </summary>
    private string realId;
    private List<RoleInfo> roleInfoList = new List<RoleInfo>();


    ///用户平台ID
    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }
    ///游戏ID
    public short getGameId()
    {
        return gameId;
    }

    public void setGameId(short gameId)
    {
        this.gameId = gameId;
    }
    ///设备ID

    public string getDeviceId()
    {
        return deviceId;
    }

    public void setDeviceId(string deviceId)
    {
        this.deviceId = deviceId;
    }
    ///用户昵称
    public string getName()
    {
        return name;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    ///电子邮件
    public string getEmail()
    {
        return email;
    }

    public void setEmail(string email)
    {
        this.email = email;
    }
    ///第三方用户ID
    public string getOtherId()
    {
        return otherId;
    }

    public void setOtherId(string otherId)
    {
        this.otherId = otherId;
    }
    ///用户活跃TOKEN
    public string getToken()
    {
        return token;
    }

    public void setToken(string token)
    {
        this.token = token;
    }

    ///签名
    public string getSignature()
    {
        return signature;
    }

    public void setSignature(string signature)
    {
        this.signature = signature;
    }
    ///密码
    public string getPwd()
    {
        return pwd;
    }

    public void setPwd(string pwd)
    {
        this.pwd = pwd;
    }

    public int getServerId()
    {
        return serverId;
    }

    public void setServerId(int serverId)
    {
        this.serverId = serverId;
    }

    /// <summary>
    /// Returns the live list, so changes made by the caller alter this object's roles.
    /// </summary>
    public List<RoleInfo> getRoleInfoList()
    {
        return roleInfoList;
    }

    public string getRealId()
    {
        return realId;
    }

    public void setRealId(string value)
    {
        this.realId = value;
    }
    
    public static FrRepAccount Decode(string json)
    {
        FrRepAccount ret = new FrRepAccount();
        // JsonMapper.ToObject throws on malformed text, and the explicit casts below need each
        // value to have the matching JSON type.
        JsonData jsonData = JsonMapper.ToObject(json);
        if (jsonData.ContainsKey("id"))
        {
            ret.id = (int)jsonData["id"];
        }

        if (jsonData.ContainsKey("gameId"))
        {
            // The value is read as int and narrowed to short; in an unchecked context out-of-range
            // numbers keep their low 16 bits, e.g. 40000 becomes -25536.
            ret.gameId = (short)(int)jsonData["gameId"];
        }

        if (jsonData.ContainsKey("deviceId"))
        {
            ret.deviceId = (string)jsonData["deviceId"];
        }

        if (jsonData.ContainsKey("name"))
        {
            ret.name = (string)jsonData["name"];
        }

        if (jsonData.ContainsKey("email"))
        {
            ret.email = (string)jsonData["email"];
        }

        if (jsonData.ContainsKey("otherId"))
        {
            ret.otherId = (string)jsonData["otherId"];
        }

        if (jsonData.ContainsKey("token"))
        {
            ret.token = (string)jsonData["token"];
        }

        if (jsonData.ContainsKey("signature"))
        {
            ret.signature = (string)jsonData["signature"];
        }

        if (jsonData.ContainsKey("pwd"))
        {
            ret.pwd = (string)jsonData["pwd"];
        }

        if (jsonData.ContainsKey("serverId"))
        {
            ret.serverId = (int)jsonData["serverId"];
        }

        if (jsonData.ContainsKey("loginString"))
        {
            ret.loginString = (string)jsonData["loginString"];
        }

        if (jsonData.ContainsKey("roleInfo"))
        {
            ret.roleInfoList.Clear();
            // roleInfo holds JSON text, so it is parsed again;
            // "[{\"content\":\"a\",\"serverid\":3}]" yields one entry with content "a" and
            // serverid 3.
            JsonData o = JsonMapper.ToObject((string)jsonData["roleInfo"]);
            int listCount = o.Count;
            for (int i = 0; i < listCount; i++)
            {
                RoleInfo roleInfo = new RoleInfo();
                // An entry missing either key gets an empty string or 0 instead of failing.
                roleInfo.content = !o[i].ContainsKey("content") ? string.Empty : ((string)o[i]["content"]);
                roleInfo.serverid = !o[i].ContainsKey("serverid") ? 0 : ((int)o[i]["serverid"]);
                ret.roleInfoList.Add(roleInfo);
            }
        }

        if (jsonData.ContainsKey("realId"))
        {
            ret.realId = (string)jsonData["realId"];
        }

        // With no name in the reply the numeric id is used as text, e.g. id 42 gives name "42".
        if (string.IsNullOrEmpty(ret.name))
        {
            ret.name = string.Empty + ret.id;
        }
        return ret;
    }
}
